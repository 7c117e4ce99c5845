namespace SyveVo {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Media;
    using System.Resources;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public partial class BackStakePlanForm : XtraForm {

    private void txtXYZSequence_Validating(System.Object sender, CancelEventArgs e) {
        if (txtXYZSequence.Text.Trim() != String.Empty && txtXYZSequence.Text.Contains("|")) {
            String[] s = txtXYZSequence.Text.Trim().Split('|');
            // The limit counts pieces, so 101 values fail here before any parsing is done.
            if (s.Length > 100) {
                ErrorSound.Play();
                txtXYZSequence.ForeColor = Color.Red;
                slStatus.Text = "Sequence can contain 100 elements max";
                slStatus.Visible = true;
                // Cancelling the Validating event normally keeps focus in the field; the return
                // skips the per-element checks entirely.
                e.Cancel = true;
                return;
            }
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            try {
                bool error = false;
                // The loop stops at the first piece that holds the separator. The same flag keeps
                // the success branch below from wiping the message just shown. A parse failure
                // skips the rest of the loop and goes straight to the catch.
                for (int i = 0; !error & i < s.Length; i++) {
                    if (! s[i].Contains(GlobalModule.ThousandsSeparator)) {
                        arr.Add(System.Convert.ToDouble(s[i]));
                    } else {
                        error = true;
                        ErrorSound.Play();
                        txtXYZSequence.ForeColor = Color.Red;
                        slStatus.Text = "Sequence contains invalid characters";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                }
                // On success the text is kept exactly as typed, with no reformatting, and e.Cancel
                // keeps whatever value it arrived with.
                if (! error) {
                    txtXYZSequence.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                }
            } catch {
                // Reached when any piece fails to parse (empty, letters, or outside the double
                // range); one catch covers every element.
                ErrorSound.Play();
                txtXYZSequence.ForeColor = Color.Red;
                slStatus.Text = "Enter numbers separated by | symbol";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            // Reached for blank text and for text with no '|' at all.
            ErrorSound.Play();
            txtXYZSequence.ForeColor = Color.Red;
            slStatus.Text = "Enter numbers separated by | symbol";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// A stake must still be positive after rounding to two decimals, and there is no upper limit.
    /// For example, 12.5 is written back as "12.50", 3.14159 as "3.14", and 0.004 rounds to 0 and
    /// is rejected.
    /// </summary>
    private void txtXYZStake_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtXYZStake.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                // Empty or non-numeric text throws here, and the catch reports it with the range
                // message rather than a format message.
                double num = System.Convert.ToDouble(txtXYZStake.Text);
                // The range test below uses the rounded value, so what is checked is exactly what
                // gets displayed.
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtXYZStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    // Writing the value back with F2 normalises the field, so "5" becomes "5.00";
                    // F2 uses the current culture's decimal separator.
                    txtXYZStake.Text = num.ToString("F2");
                    txtXYZStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    // Setting Cancel to false explicitly lets focus move on after an earlier
                    // failed attempt.
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtXYZStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtXYZStake.ForeColor = Color.Red;
            slStatus.Text = "Stake contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Accepts a percentage in (0, 100] after two-decimal rounding. For example, 100 passes as
    /// "100.00", 100.004 rounds to 100.00 and passes, 100.01 fails, and 0 fails.
    /// </summary>
    private void txtBookiesBankPct_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtBookiesBankPct.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtBookiesBankPct.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtBookiesBankPct.ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else if (num > 100) {
                    ErrorSound.Play();
                    txtBookiesBankPct.ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be 100 or less";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtBookiesBankPct.Text = num.ToString("F2");
                    txtBookiesBankPct.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                // Unparsable text gets the lower-bound message, the same as a zero or negative
                // entry.
                ErrorSound.Play();
                txtBookiesBankPct.ForeColor = Color.Red;
                slStatus.Text = "Percentage must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtBookiesBankPct.ForeColor = Color.Red;
            slStatus.Text = "Percentage contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same rule as the stake fields: positive after two-decimal rounding, no upper limit, and the
    /// text is rewritten in F2.
    /// </summary>
    private void txtBookiesBank_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtBookiesBank.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtBookiesBank.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtBookiesBank.ForeColor = Color.Red;
                    slStatus.Text = "Bank amount must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtBookiesBank.Text = num.ToString("F2");
                    txtBookiesBank.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtBookiesBank.ForeColor = Color.Red;
                slStatus.Text = "Bank amount must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtBookiesBank.ForeColor = Color.Red;
            slStatus.Text = "Bank value contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Unlike the other numeric fields, this value is range-checked without rounding first. Any
    /// parsed value above 0 up to and including 100 is accepted: 0.5 passes and is shown as "0.50",
    /// while 100.001 and 0 fail.
    /// </summary>
    private void txtProDivisor_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtProDivisor.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtProDivisor.Text);
                if (num <= 0 || num > 100) {
                    ErrorSound.Play();
                    txtProDivisor.ForeColor = Color.Red;
                    slStatus.Text = "Divisor must be between 1.0 and 100.0";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    // The F2 format rounds only for display; the check above used the unrounded
                    // number.
                    txtProDivisor.Text = num.ToString("F2");
                    txtProDivisor.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtProDivisor.ForeColor = Color.Red;
                slStatus.Text = "Divisor must be between 1.0 and 100.0";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtProDivisor.ForeColor = Color.Red;
            slStatus.Text = "Divisor contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Positive after two-decimal rounding, no upper limit, with the same messages as the other
    /// stake fields.
    /// </summary>
    private void txtProStake_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtProStake.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtProStake.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtProStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtProStake.Text = num.ToString("F2");
                    txtProStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtProStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtProStake.ForeColor = Color.Red;
            slStatus.Text = "Stake contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same positive, two-decimal, no-upper-limit rule as the other stake fields.
    /// </summary>
    private void txtSecureMaxStake_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtSecureMaxStake.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtSecureMaxStake.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtSecureMaxStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtSecureMaxStake.Text = num.ToString("F2");
                    txtSecureMaxStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtSecureMaxStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtSecureMaxStake.ForeColor = Color.Red;
            slStatus.Text = "Stake contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Reads the control from sender instead of a named field, so one handler can serve several
    /// TextEdit controls. Each one must be a TextEdit: the first cast sits outside the try, so any
    /// other sender type raises InvalidCastException out of the handler. The valid range is (0,
    /// 100] after rounding, so 50 becomes "50.00".
    /// </summary>
    private void txtSecurePct_Validating(System.Object sender, CancelEventArgs e) {
        if (! ((TextEdit)sender).Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(((TextEdit)sender).Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    // The failure branches colour only the sender, so other fields that share this
                    // handler keep their own colour.
                    ErrorSound.Play();
                    ((TextEdit)sender).ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else if (num > 100) {
                    ErrorSound.Play();
                    ((TextEdit)sender).ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be 100 or less";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    ((TextEdit)sender).Text = num.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                ((TextEdit)sender).ForeColor = Color.Red;
                slStatus.Text = "Percentage must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            ((TextEdit)sender).ForeColor = Color.Red;
            slStatus.Text = "Percentage contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same stake rule again: the value must be greater than zero once rounded to cents, and it is
    /// shown with two decimals.
    /// </summary>
    private void txtBandedStake_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtBandedStake.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtBandedStake.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtBandedStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtBandedStake.Text = num.ToString("F2");
                    txtBandedStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtBandedStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtBandedStake.ForeColor = Color.Red;
            slStatus.Text = "Stake contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Zero is a permitted value on its own; any other value must round into [1.01, 1000]. For
    /// example, 0.004 rounds to 0 and is accepted as "0.00", 1.004 rounds to 1.00 and fails, -3
    /// fails the same test, and 1000.004 rounds to 1000 and passes. Like the other sender-based
    /// handlers, it requires a TextEdit sender.
    /// </summary>
    private void txtBandedOdds_Validating(System.Object sender, CancelEventArgs e) {
        if (! ((TextEdit)sender).Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(((TextEdit)sender).Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                // The num != 0 test comes first so that zero skips the 1.01 lower bound.
                if (num != 0 && num < 1.01) {
                    ErrorSound.Play();
                    ((TextEdit)sender).ForeColor = Color.Red;
                    slStatus.Text = "Odds must zero, or 1.01 or greater";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else if (num > 1000) {
                    ErrorSound.Play();
                    ((TextEdit)sender).ForeColor = Color.Red;
                    slStatus.Text = "Odds must be zero, or 1000 or less";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    ((TextEdit)sender).Text = num.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                // Non-numeric or empty text is reported with the full combined range.
                ErrorSound.Play();
                ((TextEdit)sender).ForeColor = Color.Red;
                slStatus.Text = "Odds must be zero, or between 1.01 and 1000";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            ((TextEdit)sender).ForeColor = Color.Red;
            slStatus.Text = "Odds contain invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Allows zero and goes up to 1000, unlike the other percentage fields, which exclude zero and
    /// stop at 100. For example, 0 passes as "0.00", 250 as "250.00", and 1000.01 fails. It
    /// requires a TextEdit sender, as above.
    /// </summary>
    private void txtBandedPct_Validating(System.Object sender, CancelEventArgs e) {
        if (! ((TextEdit)sender).Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(((TextEdit)sender).Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                // A value such as -0.01 stays negative after rounding and fails here.
                if (num < 0) {
                    ErrorSound.Play();
                    ((TextEdit)sender).ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be zero or greater";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else if (num > 1000) {
                    ErrorSound.Play();
                    ((TextEdit)sender).ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be 1000 or less";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    ((TextEdit)sender).Text = num.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                ((TextEdit)sender).ForeColor = Color.Red;
                slStatus.Text = "Percentage must be zero or greater";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            ((TextEdit)sender).ForeColor = Color.Red;
            slStatus.Text = "Percentage contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Positive after two-decimal rounding, no upper limit, and normalised to F2 like the other
    /// stake fields.
    /// </summary>
    private void txtLP28DefaultStake_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtLP28DefaultStake.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtLP28DefaultStake.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtLP28DefaultStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtLP28DefaultStake.Text = num.ToString("F2");
                    txtLP28DefaultStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtLP28DefaultStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtLP28DefaultStake.ForeColor = Color.Red;
            slStatus.Text = "Stake contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Stake rule again: the rounded value must exceed zero, and the field is reformatted to two
    /// decimals when it passes.
    /// </summary>
    private void txtSquareRootStake_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtSquareRootStake.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtSquareRootStake.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtSquareRootStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtSquareRootStake.Text = num.ToString("F2");
                    txtSquareRootStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtSquareRootStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtSquareRootStake.ForeColor = Color.Red;
            slStatus.Text = "Stake contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same stake rule: greater than zero once rounded to two decimals, with no maximum, and
    /// written back in F2.
    /// </summary>
    private void txtDalembertStake_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtDalembertStake.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtDalembertStake.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtDalembertStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtDalembertStake.Text = num.ToString("F2");
                    txtDalembertStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtDalembertStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtDalembertStake.ForeColor = Color.Red;
            slStatus.Text = "Stake contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same stake rule as the other plans; 0.004 rounds to zero and fails, and 7 becomes "7.00".
    /// </summary>
    private void txtLabouchereStake_Validating(System.Object sender, CancelEventArgs e) {
        if (!txtLabouchereStake.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtLabouchereStake.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtLabouchereStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtLabouchereStake.Text = num.ToString("F2");
                    txtLabouchereStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtLabouchereStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtLabouchereStake.ForeColor = Color.Red;
            slStatus.Text = "Stake contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Zero is allowed here; only values that stay negative after rounding fail, and there is no
    /// upper limit. The value is still rounded and shown with two decimals, so 10 becomes "10.00"
    /// and 2.5 stays "2.50".
    /// </summary>
    private void txtLabouchereMaxUnits_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtLabouchereMaxUnits.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtLabouchereMaxUnits.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num < 0) {
                    ErrorSound.Play();
                    txtLabouchereMaxUnits.ForeColor = Color.Red;
                    slStatus.Text = "Max units must be at least zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtLabouchereMaxUnits.Text = num.ToString("F2");
                    txtLabouchereMaxUnits.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                ErrorSound.Play();
                txtLabouchereMaxUnits.ForeColor = Color.Red;
                slStatus.Text = "Max units must be at least zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtLabouchereMaxUnits.ForeColor = Color.Red;
            slStatus.Text = "Max units contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Unlike txtXYZSequence, a single value without '|' is accepted, the limit is 30 pieces, and
    /// each piece must be a whole number for Convert.ToInt32. So "1|2|3" and "5" pass, while
    /// "1|2.5", "1||2" and a piece beyond the Int32 range fail in the catch. Negative integers and
    /// spaces around a piece pass. No separator test is made; Convert.ToInt32 does not accept group
    /// separators, so such pieces also fail in the catch.
    /// </summary>
    private void txtLabouchereSeq_Validating(System.Object sender, CancelEventArgs e) {
        if (txtLabouchereSeq.Text.Trim() != String.Empty) {
            String[] entries = txtLabouchereSeq.Text.Trim().Split('|');
            if (entries.Length > 30) {
                ErrorSound.Play();
                txtLabouchereSeq.ForeColor = Color.Red;
                slStatus.Text = "Sequence can contain 30 elements max";
                slStatus.Visible = true;
                e.Cancel = true;
                return;
            }
            try {
                // Each parsed value is thrown away; the loop only proves that every piece parses,
                // and the first failure jumps to the catch.
                for (int i = 0; (i < entries.Length); i++) {
                    var n = System.Convert.ToInt32(entries[i]);
                }
                // Accepted text is left as typed, so spacing inside the sequence is kept.
                txtLabouchereSeq.ForeColor = Color.Black;
                slStatus.Text = "";
                slStatus.Visible = false;
            } catch {
                ErrorSound.Play();
                txtLabouchereSeq.ForeColor = Color.Red;
                slStatus.Text = "Invalid sequence entered";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            // Reached only for blank or all-whitespace text.
            ErrorSound.Play();
            txtLabouchereSeq.ForeColor = Color.Red;
            slStatus.Text = "Invalid sequence entered";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }

    /// <summary>
    /// A percentage in (0, 100] after two-decimal rounding. For example, 2.5 becomes "2.50", 0.001
    /// rounds to 0 and fails, and 100.01 fails the upper bound.
    /// </summary>
    private void txtKellyEdgePct_Validating(System.Object sender, CancelEventArgs e) {
        if (! txtKellyEdgePct.Text.Contains(GlobalModule.ThousandsSeparator)) {
            try {
                double num = System.Convert.ToDouble(txtKellyEdgePct.Text);
                num = System.Math.Round(num, 2, MidpointRounding.AwayFromZero);
                if (num <= 0) {
                    ErrorSound.Play();
                    txtKellyEdgePct.ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else if (num > 100) {
                    ErrorSound.Play();
                    txtKellyEdgePct.ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be 100 or less";
                    slStatus.Visible = true;
                    e.Cancel = true;
                } else {
                    txtKellyEdgePct.Text = num.ToString("F2");
                    txtKellyEdgePct.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            } catch {
                // Unparsable or empty text gets the lower-bound message.
                ErrorSound.Play();
                txtKellyEdgePct.ForeColor = Color.Red;
                slStatus.Text = "Percentage must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        } else {
            ErrorSound.Play();
            txtKellyEdgePct.ForeColor = Color.Red;
            slStatus.Text = "Percentage contains invalid characters";
            slStatus.Visible = true;
            e.Cancel = true;
        }
    }
}

}
