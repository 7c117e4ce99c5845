/*
 * Checks and normalises the numeric settings typed into this control's text boxes through WinForms
 * Validating handlers: an odds value, a book percentage, and min/max distances for the Dog and
 * Horse ToFav, ToNext, ToPrev and ToSpecific groups. Each handler parses the box text, rounds it
 * or converts it to an integer, and tests a range. On failure it turns the text red, sets e.Cancel
 * so focus stays in the box, and raises OnValidationComplete with a message. On success it
 * rewrites the text in a fixed format, clears the red and raises OnValidationComplete with an
 * empty message. Each distance handler reads its group's units combo when it runs.
 */
namespace SyveVo
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public partial class BettingSystem : XtraUserControl
    {
        // Methods
            private void txtMaxOdds_Validating(object sender, CancelEventArgs e)
            {
                // Works on whichever TextEdit raised the event by casting sender, so the handler
                // can be wired to more than one odds box. Every path sets e.Cancel and then raises
                // OnValidationComplete with either an error text or an empty message.
                try
                {
                    double value = System.Convert.ToDouble(System.Convert.ToString(((TextEdit)sender).Text));
                    // Rounding happens before the range checks, so the limits apply to the
                    // two-decimal value: 1.006 becomes 1.01 and passes, while 1.004 becomes 1.00
                    // and fails. AwayFromZero sends an exact tie such as 1.125 up to 1.13, where
                    // the default banker's rounding would give 1.12.
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                    // The lower bound is inclusive, so exactly 1.01 is accepted.
                    if (value < 1.01)
                    {
                        ((TextEdit)sender).ForeColor = System.Drawing.Color.Red;
                        // Cancelling keeps focus in the box. The typed text is left as it was so
                        // the user can correct it rather than retype it.
                        e.Cancel = true;
                        ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Odds must be at least 1.01");
                        // The return skips the success branch below, so the red colour and the
                        // cancel stay in force after the message is raised.
                        this.OnValidationComplete(ex);
                        return;
                    }
                    // The upper bound is inclusive after rounding: 1000.004 becomes 1000.00 and
                    // passes, while 1000.01 fails.
                    if (value > 1000.0)
                    {
                        ((TextEdit)sender).ForeColor = System.Drawing.Color.Red;
                        e.Cancel = true;
                        ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Odds must be 1000 or less");
                        this.OnValidationComplete(ex);
                        return;
                    }
                    ((TextEdit)sender).Text = value.ToString("F2");
                    ((TextEdit)sender).ForeColor = System.Drawing.Color.Empty;
                    // Before this, the text has been rewritten in two-decimal form in the current
                    // culture (2.5 becomes 2.50) and the red has been cleared. Cancel is then set
                    // to false explicitly, which lets focus move on.
                    e.Cancel = false;
                    // Success still raises the event, with an empty message in place of an error
                    // text.
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
                catch
                {
                    ((TextEdit)sender).ForeColor = System.Drawing.Color.Red;
                    // Reached when the text cannot be parsed, for example "abc" or an empty box.
                    // No value exists to compare, so the message gives the full accepted range.
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Odds must be a number between 1.01 and 1000");
                    this.OnValidationComplete(ex3);
                }
            }
            private void txtBookPct_Validating(object sender, CancelEventArgs e)
            {
                // Follows the same parse, round, check and rewrite sequence as the odds handler,
                // again on the sender TextEdit. It uses one combined range test with both ends
                // inclusive.
                try
                {
                    double value = System.Convert.ToDouble(System.Convert.ToString(((TextEdit)sender).Text));
                    // Rounding comes first, so 200.004 becomes 200.00 and passes while 200.01
                    // fails. 0.004 becomes 0.00 and is accepted.
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                    // A single condition covers both sides, so a value below 0 and a value above
                    // 200 get the same message.
                    if (value < 0 || value > 200.0)
                    {
                        ((TextEdit)sender).ForeColor = System.Drawing.Color.Red;
                        // Focus stays in the box, and the typed text is not reformatted on this
                        // path.
                        e.Cancel = true;
                        ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Book % must be between 0 and 200");
                        this.OnValidationComplete(ex);
                        return;
                    }
                    
                    ((TextEdit)sender).Text = value.ToString("F2");
                    ((TextEdit)sender).ForeColor = System.Drawing.Color.Empty;
                    // Only reached after the two checks pass. The text has been rewritten with two
                    // decimals ("5" becomes "5.00") and the colour reset before Cancel is cleared.
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);

                }
                catch
                {
                    ((TextEdit)sender).ForeColor = System.Drawing.Color.Red;
                    // Unparseable text gets the same red-and-cancel treatment as an out-of-range
                    // value, but with a message that names the range.
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Book % must be a number between 0 and 200");
                    this.OnValidationComplete(ex3);
                }
            }

            /// <summary>
            /// Validates txtDogMaxDistToFav in the units picked in cbDogDistToFavUnits. Unlike the
            /// odds and book handlers, it reads the field directly rather than sender, so it only
            /// ever checks this one box.
            /// </summary>
            private void txtDogMaxDistToFav_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                // Index 0 selects decimal mode. Any other index, including -1 when nothing is
                // selected, selects whole-number mode. The index is read at validation time, so
                // the same text can pass under one setting and fail under the other.
                if (cbDogDistToFavUnits.SelectedIndex == 0)
                {
                    // In decimal mode the value is parsed as a double and rounded to two places,
                    // so 1234.567 becomes 1234.57.
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtDogMaxDistToFav.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Convert.ToInt32 accepts only an integer string. "2.5" throws a
                    // FormatException, and so does "3.00" left over from decimal mode after the
                    // combo is switched. Surrounding spaces are allowed. The int is widened to
                    // double so both modes share the checks below.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtDogMaxDistToFav.Text));
                }
                // Only a lower bound is applied, and zero is allowed. In whole-number mode "-3"
                // parses and is rejected here with the distance message rather than the generic
                // one.
                if (value < 0.0)
                {
                    this.txtDogMaxDistToFav.ForeColor = System.Drawing.Color.Red;
                    // Keeps focus in the box with the invalid text still shown.
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    // The combo is read a second time to pick the output format; nothing between
                    // the two reads changes it, so the format matches the parsing mode.
                    if (cbDogDistToFavUnits.SelectedIndex == 0)
                    {
                        // Decimal mode stores two decimals, so "4" becomes "4.00", and 0.004,
                        // rounded to zero, becomes "0.00".
                        this.txtDogMaxDistToFav.Text = value.ToString("F2");
                    }
                    else
                    {
                        // Whole-number mode writes plain digits, so "007" and "+7" both become
                        // "7".
                        this.txtDogMaxDistToFav.Text = value.ToString("0");
                    }
                    // Clears the red left by an earlier failed attempt before focus is released.
                    this.txtDogMaxDistToFav.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Catches any parse failure for the current mode, for example "abc", an empty box,
                // or "2.5" in whole-number mode. Each of these gets the same generic message.
                this.txtDogMaxDistToFav.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }

        /// <summary>
        /// Same scheme as the ToFav handler, driven by cbDogDistToNextUnits. The Max ToNext handler
        /// reads the same combo, so one setting governs how both boxes of the pair are parsed.
        /// </summary>
        private void txtDogMinDistToNext_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                // Index 0 means two-decimal input; every other index, including -1, means whole
                // numbers.
                if (cbDogDistToNextUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtDogMinDistToNext.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // A value beyond the Int32 range, such as 2147483648, throws an
                    // OverflowException here and ends in the catch block.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtDogMinDistToNext.Text));
                }
                // A negative result is rejected. In decimal mode, -0.5 stays -0.5 after rounding
                // and fails here.
                if (value < 0.0)
                {
                    this.txtDogMinDistToNext.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbDogDistToNextUnits.SelectedIndex == 0)
                    {
                        this.txtDogMinDistToNext.Text = value.ToString("F2");
                    }
                    else
                    {
                        // In whole-number mode the widened integer is written back without
                        // decimals.
                        this.txtDogMinDistToNext.Text = value.ToString("0");
                    }

                    this.txtDogMinDistToNext.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Reached for text that cannot be parsed in the current mode; the box turns red
                // and keeps focus.
                this.txtDogMinDistToNext.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }
        /// <summary>
        /// Second handler of the Dog ToNext pair, identical in flow to its Min partner and tied to
        /// cbDogDistToNextUnits. There is no comparison with the Min box in this handler.
        /// </summary>
        private void txtDogMaxDistToNext_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                // The mode comes from the shared ToNext combo, not from anything stored with this
                // box.
                if (cbDogDistToNextUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtDogMaxDistToNext.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Whole-number mode: for example " 15 " parses as 15, and "15.0" goes to the
                    // catch block.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtDogMaxDistToNext.Text));
                }
                if (value < 0.0)
                {
                    this.txtDogMaxDistToNext.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    // Re-reads the combo to choose the format: "F2" for index 0, and "0" for any
                    // other index.
                    if (cbDogDistToNextUnits.SelectedIndex == 0)
                    {
                        this.txtDogMaxDistToNext.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtDogMaxDistToNext.Text = value.ToString("0");
                    }
                    this.txtDogMaxDistToNext.ForeColor = System.Drawing.Color.Empty;
                    // Releases focus after the text has been normalised and the colour reset.
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Any conversion failure ends here with the generic message.
                this.txtDogMaxDistToNext.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }

        /// <summary>
        /// Handles the Min box of the Dog ToPrev pair, with the units set by cbDogDistToPrevUnits.
        /// </summary>
        private void txtDogMinDistToPrev_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                // The decimal branch is taken only when the combo is exactly at index 0.
                if (cbDogDistToPrevUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtDogMinDistToPrev.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // The integer parse rejects any fractional text outright instead of rounding
                    // it.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtDogMinDistToPrev.Text));
                }
                if (value < 0.0)
                {
                    this.txtDogMinDistToPrev.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbDogDistToPrevUnits.SelectedIndex == 0)
                    {
                        // A decimal entry of 3.14159 was rounded to 3.14 above and is stored as
                        // "3.14".
                        this.txtDogMinDistToPrev.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtDogMinDistToPrev.Text = value.ToString("0");
                    }
                    this.txtDogMinDistToPrev.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Marks the box red and cancels, so the user stays in the box until the text
                // parses.
                this.txtDogMinDistToPrev.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }

        /// <summary>
        /// Max box of the Dog ToPrev pair, sharing cbDogDistToPrevUnits with the Min handler above.
        /// </summary>
        private void txtDogMaxDistToPrev_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbDogDistToPrevUnits.SelectedIndex == 0)
                {
                    // Parses with the current culture; a separator that does not match that
                    // culture makes the parse fail and go to the catch block.
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtDogMaxDistToPrev.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtDogMaxDistToPrev.Text));
                }
                // Zero passes and there is no upper cap; only negatives fail.
                if (value < 0.0)
                {
                    this.txtDogMaxDistToPrev.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbDogDistToPrevUnits.SelectedIndex == 0)
                    {
                        this.txtDogMaxDistToPrev.Text = value.ToString("F2");
                    }
                    else
                    {
                        // Integer output drops any leading zeros or sign the user typed.
                        this.txtDogMaxDistToPrev.Text = value.ToString("0");
                    }
                    this.txtDogMaxDistToPrev.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Covers empty and non-numeric input in either mode.
                this.txtDogMaxDistToPrev.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }


        /// <summary>
        /// Min box of the Dog ToSpecific pair, with the units read from cbDogDistToSpecificUnits.
        /// </summary>
        private void txtDogMinDistToSpecific_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                // The combo index decides both how the text is parsed and how it is written back.
                if (cbDogDistToSpecificUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtDogMinDistToSpecific.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // In whole-number mode, "12" becomes 12.0 for the shared range test.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtDogMinDistToSpecific.Text));
                }
                // The negative test runs on the rounded or converted value, whichever mode
                // produced it.
                if (value < 0.0)
                {
                    this.txtDogMinDistToSpecific.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbDogDistToSpecificUnits.SelectedIndex == 0)
                    {
                        this.txtDogMinDistToSpecific.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtDogMinDistToSpecific.Text = value.ToString("0");
                    }
                    this.txtDogMinDistToSpecific.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // A parse failure leaves the typed text untouched, unlike the success path, which
                // rewrites it.
                this.txtDogMinDistToSpecific.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }
        /// <summary>
        /// Max box of the Dog ToSpecific pair, governed by the same combo as the Min box.
        /// </summary>
        private void txtDogMaxDistToSpecific_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbDogDistToSpecificUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtDogMaxDistToSpecific.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Text above Int32.MaxValue overflows here and is reported as not being a
                    // number.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtDogMaxDistToSpecific.Text));
                }
                if (value < 0.0)
                {
                    this.txtDogMaxDistToSpecific.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbDogDistToSpecificUnits.SelectedIndex == 0)
                    {
                        // Index 0 output always has exactly two decimals.
                        this.txtDogMaxDistToSpecific.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtDogMaxDistToSpecific.Text = value.ToString("0");
                    }

                    this.txtDogMaxDistToSpecific.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // The same red, cancel and message sequence as every other failure path in this
                // group.
                this.txtDogMaxDistToSpecific.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }

        /// <summary>
        /// First of the Horse handlers, following the Dog pattern with cbHorseDistToFavUnits
        /// choosing the mode for this box.
        /// </summary>
        private void txtHorseMinDistToFav_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbHorseDistToFavUnits.SelectedIndex == 0)
                {
                    // Decimal mode: the culture-aware parse is followed by rounding to two places.
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtHorseMinDistToFav.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Whole-number mode throws on any decimal point, so the user must enter an
                    // integer.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtHorseMinDistToFav.Text));
                }
                // Negative values are refused after parsing, in either mode.
                if (value < 0.0)
                {
                    this.txtHorseMinDistToFav.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbHorseDistToFavUnits.SelectedIndex == 0)
                    {
                        this.txtHorseMinDistToFav.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtHorseMinDistToFav.Text = value.ToString("0");
                    }

                    this.txtHorseMinDistToFav.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Non-numeric or wrongly formatted text lands here.
                this.txtHorseMinDistToFav.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }

        /// <summary>
        /// Max partner of the Horse ToFav pair, reading the same cbHorseDistToFavUnits combo.
        /// </summary>
        private void txtHorseMaxDistToFav_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbHorseDistToFavUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtHorseMaxDistToFav.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // An integer string with surrounding spaces passes; the stored text is the
                    // trimmed number.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtHorseMaxDistToFav.Text));
                }
                if (value < 0.0)
                {
                    this.txtHorseMaxDistToFav.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbHorseDistToFavUnits.SelectedIndex == 0)
                    {
                        // Stores the rounded double with two decimals, so "9" becomes "9.00".
                        this.txtHorseMaxDistToFav.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtHorseMaxDistToFav.Text = value.ToString("0");
                    }
                    this.txtHorseMaxDistToFav.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Reached for any exception thrown by the conversions above.
                this.txtHorseMaxDistToFav.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }
        /// <summary>
        /// Min box of the Horse ToNext pair, with the units in cbHorseDistToNextUnits.
        /// </summary>
        private void txtHorseMinDistToNext_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbHorseDistToNextUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtHorseMinDistToNext.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Index -1 also takes this branch, so with no unit selected the box accepts
                    // only whole numbers.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtHorseMinDistToNext.Text));
                }
                if (value < 0.0)
                {
                    this.txtHorseMinDistToNext.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbHorseDistToNextUnits.SelectedIndex == 0)
                    {
                        this.txtHorseMinDistToNext.Text = value.ToString("F2");
                    }
                    else
                    {
                        // The "0" format writes the integer value without a decimal separator.
                        this.txtHorseMinDistToNext.Text = value.ToString("0");
                    }

                    this.txtHorseMinDistToNext.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Leaves the box red with focus held until a parseable value is entered.
                this.txtHorseMinDistToNext.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }
        /// <summary>
        /// Max box of the Horse ToNext pair, parsed by the same combo as its Min partner.
        /// </summary>
        private void txtHorseMaxDistToNext_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbHorseDistToNextUnits.SelectedIndex == 0)
                {
                    // Decimal input such as 0.125 is rounded away from zero to 0.13.
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtHorseMaxDistToNext.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtHorseMaxDistToNext.Text));
                }
                // Only a value below zero is rejected; 0.00 is valid.
                if (value < 0.0)
                {
                    this.txtHorseMaxDistToNext.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbHorseDistToNextUnits.SelectedIndex == 0)
                    {
                        this.txtHorseMaxDistToNext.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtHorseMaxDistToNext.Text = value.ToString("0");
                    }
                    this.txtHorseMaxDistToNext.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Any parse exception produces the generic "enter a number" message.
                this.txtHorseMaxDistToNext.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }

        /// <summary>
        /// Min box of the Horse ToPrev pair, with its units chosen by cbHorseDistToPrevUnits.
        /// </summary>
        private void txtHorseMinDistToPrev_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbHorseDistToPrevUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtHorseMinDistToPrev.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Fractional text such as "1.5" fails the integer parse and goes to the catch
                    // block instead of being truncated.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtHorseMinDistToPrev.Text));
                }
                if (value < 0.0)
                {
                    this.txtHorseMinDistToPrev.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbHorseDistToPrevUnits.SelectedIndex == 0)
                    {
                        // Rewrites decimal-mode text in the normalised two-decimal form.
                        this.txtHorseMinDistToPrev.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtHorseMinDistToPrev.Text = value.ToString("0");
                    }
                    this.txtHorseMinDistToPrev.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Handles empty or invalid text for either units mode.
                this.txtHorseMinDistToPrev.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }
        /// <summary>
        /// Max box of the Horse ToPrev pair, with the same units combo as the Min box.
        /// </summary>
        private void txtHorseMaxDistToPrev_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbHorseDistToPrevUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtHorseMaxDistToPrev.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // The converted integer becomes a double here; this cannot lose precision for
                    // any Int32 value.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtHorseMaxDistToPrev.Text));
                }
                if (value < 0.0)
                {
                    this.txtHorseMaxDistToPrev.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbHorseDistToPrevUnits.SelectedIndex == 0)
                    {
                        this.txtHorseMaxDistToPrev.Text = value.ToString("F2");
                    }
                    else
                    {
                        // Writes the whole number back without decimals.
                        this.txtHorseMaxDistToPrev.Text = value.ToString("0");
                    }
                    this.txtHorseMaxDistToPrev.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // The failure path keeps focus in the box and reports the generic message.
                this.txtHorseMaxDistToPrev.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }
        /// <summary>
        /// Min box of the Horse ToSpecific pair, with the units read from
        /// cbHorseDistToSpecificUnits.
        /// </summary>
        private void txtHorseMinDistToSpecific_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbHorseDistToSpecificUnits.SelectedIndex == 0)
                {
                    // Two-decimal mode: the parsed value is rounded before the range test.
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtHorseMinDistToSpecific.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Whole-number mode: "-2" parses here and is rejected by the negative test
                    // below.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtHorseMinDistToSpecific.Text));
                }
                if (value < 0.0)
                {
                    this.txtHorseMinDistToSpecific.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbHorseDistToSpecificUnits.SelectedIndex == 0)
                    {
                        // A stored decimal value always shows two places.
                        this.txtHorseMinDistToSpecific.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtHorseMinDistToSpecific.Text = value.ToString("0");
                    }
                    this.txtHorseMinDistToSpecific.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Invalid text turns the box red and cancels the focus change.
                this.txtHorseMinDistToSpecific.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }
        /// <summary>
        /// Last handler, the Max box of the Horse ToSpecific pair, following the same flow as every
        /// distance handler above.
        /// </summary>
        private void txtHorseMaxDistToSpecific_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value;
                if (cbHorseDistToSpecificUnits.SelectedIndex == 0)
                {
                    value = System.Convert.ToDouble(System.Convert.ToString(this.txtHorseMaxDistToSpecific.Text));
                    value = System.Math.Round(value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Text that is not an integer throws, and the catch block reports it.
                    value = System.Convert.ToDouble(System.Convert.ToInt32(this.txtHorseMaxDistToSpecific.Text));
                }
                if (value < 0.0)
                {
                    this.txtHorseMaxDistToSpecific.ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs ex = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    this.OnValidationComplete(ex);
                }
                else
                {
                    if (cbHorseDistToSpecificUnits.SelectedIndex == 0)
                    {
                        // Index 0 writes the rounded value as "F2", for example 6.5 as "6.50".
                        this.txtHorseMaxDistToSpecific.Text = value.ToString("F2");
                    }
                    else
                    {
                        this.txtHorseMaxDistToSpecific.Text = value.ToString("0");
                    }

                    this.txtHorseMaxDistToSpecific.ForeColor = System.Drawing.Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs ex2 = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(ex2);
                }
            }
            catch
            {
                // Every parse failure ends with the same red, cancel and generic message.
                this.txtHorseMaxDistToSpecific.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs ex3 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(ex3);
            }
        }
    }
}
