/*
 * Checks numeric text typed into the betting control's editors, and also holds helpers that
 * auto-load selections, pick result types and work out stakes. Each Validating handler parses the
 * sender's text and rounds it to two places. Accepted input is rewritten in a fixed format with
 * the default colour. Rejected input turns red and sets Cancel, which keeps focus in the editor.
 * Every path then raises OnValidationComplete with a message, empty on success. The profit-target
 * and stop-loss handlers also set GlobalModule.dirtyParameters, and the stake helpers write
 * Parameters.Stake and AdjStake before calling DisplayNextStake.
 */
using BitFactory.Logging;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MIVEFEN.Data;
using PelmeLin;
using TBEInterfaces;

namespace SyveVo {
  public partial class BettingSystem : XtraUserControl {

    #region Number Validation

    private void txtOdds_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double odds = Convert.ToDouble(((TextEdit)sender).Text);
        // Rounding comes before the range test, so an entry just outside a limit, such as
        // 1000.004, rounds to 1000 and passes.
        odds = Math.Round(odds, 2, MidpointRounding.AwayFromZero);

        if (odds < 1.01) {
          ((TextEdit)sender).ForeColor = Color.Red;
          // Setting Cancel keeps focus in this editor until the user enters an acceptable value.
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be at least 1.01");
          OnValidationComplete(vce);
        }
        else if (odds > 1000) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be 1000 or less");
          OnValidationComplete(vce);
        }
        else {
          ((TextEdit)sender).Text = odds.ToString("F2");
          ((TextEdit)sender).ForeColor = Color.Empty;
          e.Cancel = false;
          // An empty message marks success for OnValidationComplete's listeners, unlike the
          // failure paths, which send a non-empty message.
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
      }
      catch {
        ((TextEdit)sender).ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be a number between 1.01 and 1000");
        OnValidationComplete(vce);
      }
    }

    /// <summary>
    /// Same rules as txtOdds_Validating, except that zero is also allowed; any entry that rounds to
    /// 0.00, such as 0.004, is accepted and shown as zero.
    /// </summary>
    private void txtOdds_ValidatingAllowZero(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double odds = Convert.ToDouble(((TextEdit)sender).Text);
        odds = Math.Round(odds, 2, MidpointRounding.AwayFromZero);

        if (odds < 0) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be zero or at least 1.01");
          OnValidationComplete(vce);
        }
        else if (odds >= 0.01 && odds < 1.01) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be zero or at least 1.01");
          OnValidationComplete(vce);
        }
        else if (odds > 1000) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be zero or 1000 or less");
          OnValidationComplete(vce);
        }
        else {
          ((TextEdit)sender).Text = odds.ToString("F2");
          ((TextEdit)sender).ForeColor = Color.Empty;
          e.Cancel = false;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
      }
      catch {
        ((TextEdit)sender).ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be zero or a number between 1.01 and 1000");
        OnValidationComplete(vce);
      }
    }

    /// <summary>
    /// Combo indexes 5, 6, 8 and 9 make the box hold an offset rather than exact odds; every other
    /// index takes the exact-odds path, which uses the 1.01 to 1000 range. The offset paths do no
    /// range check, so negative offsets are accepted.
    /// </summary>
    private void txtHorseExactOdds_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      int useOddsIndex = cbHorseUseOdds.SelectedIndex;
      if (useOddsIndex == 5 || useOddsIndex == 6 || useOddsIndex == 8 || useOddsIndex == 9) {
        try {
          // A "!" anywhere in the text is tested before "%". If the text contains both, only the
          // "!" is stripped, the parse fails and the catch branch reports the error; "!3" is
          // reformatted as "3.00!".
          if (((TextEdit)sender).Text.Contains("!")) {
            double symOffset = Convert.ToDouble(((TextEdit)sender).Text.Replace("!", ""));
            ((TextEdit)sender).Text = string.Format("{0:F2}!", symOffset);
            ((TextEdit)sender).ForeColor = Color.Empty;
            e.Cancel = false;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
            OnValidationComplete(vce);
          }
          else if (((TextEdit)sender).Text.Contains("%")) {
            // A percentage offset keeps two decimals and its suffix; for example "1.5%" is
            // rewritten as "1.50%".
            double pctOffset = Convert.ToDouble(((TextEdit)sender).Text.Replace("%", ""));
            ((TextEdit)sender).Text = string.Format("{0:F2}%", pctOffset);
            ((TextEdit)sender).ForeColor = Color.Empty;
            e.Cancel = false;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
            OnValidationComplete(vce);
          }
          else {
            // With no suffix the value becomes a whole tick count, rounded away from zero, so
            // "2.5" becomes 3 and "-2.5" becomes -3; a value too large for Int32 throws
            // OverflowException, which the catch branch also handles.
            int numTicksOffset = Convert.ToInt32(Math.Round(Convert.ToDouble(((TextEdit)sender).Text), 0, MidpointRounding.AwayFromZero));
            ((TextEdit)sender).Text = numTicksOffset.ToString("0");
            ((TextEdit)sender).ForeColor = Color.Empty;
            e.Cancel = false;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
            OnValidationComplete(vce);
          }
        }
        catch {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Please enter a number");
          OnValidationComplete(vce);
        }
      }
      else {
        try {
          double odds = Convert.ToDouble(((TextEdit)sender).Text);
          odds = Math.Round(odds, 2, MidpointRounding.AwayFromZero);

          if (odds < 1.01) {
            ((TextEdit)sender).ForeColor = Color.Red;
            e.Cancel = true;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be at least 1.01");
            OnValidationComplete(vce);
          }
          else if (odds > 1000) {
            ((TextEdit)sender).ForeColor = Color.Red;
            e.Cancel = true;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be 1000 or less");
            OnValidationComplete(vce);
          }
          else {
            // Only input that is already in range reaches Utils.GetValidOdds, and the editor then
            // shows that method's result, not the rounded input.
            odds = Utils.GetValidOdds(odds);
            ((TextEdit)sender).Text = odds.ToString("F2");
            ((TextEdit)sender).ForeColor = Color.Empty;
            e.Cancel = false;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
            OnValidationComplete(vce);
          }
        }
        catch {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be a number between 1.01 and 1000");
          OnValidationComplete(vce);
        }
      }
    }

    /// <summary>
    /// Greyhound counterpart of txtHorseExactOdds_Validating; here only combo indexes 5 and 6
    /// switch the box to offset mode.
    /// </summary>
    private void txtDogExactOdds_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      int useOddsIndex = cbDogUseOdds.SelectedIndex;
      if (useOddsIndex >= 5 && useOddsIndex <= 6) {
        try {
          string offsetStr;
          if (((TextEdit)sender).Text.Contains("!")) {
            // The suffix is stripped before parsing, so "2!" parses as 2 and is shown as "2.00!".
            offsetStr = ((TextEdit)sender).Text.Replace("!", "");
            double symOffset = Convert.ToDouble(offsetStr);
            ((TextEdit)sender).Text = string.Format("{0:F2}!", symOffset);
            ((TextEdit)sender).ForeColor = Color.Empty;
            e.Cancel = false;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
            OnValidationComplete(vce);
          }
          else if (((TextEdit)sender).Text.Contains("%")) {
            offsetStr = ((TextEdit)sender).Text.Replace("%", "");
            double pctOffset = Convert.ToDouble(offsetStr);
            ((TextEdit)sender).Text = string.Format("{0:F2}%", pctOffset);
            ((TextEdit)sender).ForeColor = Color.Empty;
            e.Cancel = false;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
            OnValidationComplete(vce);
          }
          else {
            int numTicksOffset = Convert.ToInt32(Math.Round(Convert.ToDouble(((TextEdit)sender).Text), 0, MidpointRounding.AwayFromZero));
            ((TextEdit)sender).Text = numTicksOffset.ToString("0");
            ((TextEdit)sender).ForeColor = Color.Empty;
            e.Cancel = false;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
            OnValidationComplete(vce);
          }
        }
        catch {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Please enter a number");
          OnValidationComplete(vce);
        }
      }
      else {
        try {
          double odds = Convert.ToDouble(((TextEdit)sender).Text);
          odds = Math.Round(odds, 2, MidpointRounding.AwayFromZero);
          if (odds < 1.01) {
            ((TextEdit)sender).ForeColor = Color.Red;
            e.Cancel = true;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be at least 1.01");
            OnValidationComplete(vce);
          }
          else if (odds > 1000) {
            ((TextEdit)sender).ForeColor = Color.Red;
            e.Cancel = true;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be 1000 or less");
            OnValidationComplete(vce);
          }
          else {
            odds = Utils.GetValidOdds(odds);
            ((TextEdit)sender).Text = odds.ToString("F2");
            ((TextEdit)sender).ForeColor = Color.Empty;
            e.Cancel = false;
            ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
            OnValidationComplete(vce);
          }
        }
        catch {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be a number between 1.01 and 1000");
          OnValidationComplete(vce);
        }
      }
    }

    /// <summary>
    /// Accepts exactly zero, or a value from 1.01 to 1000 that also appears in GlobalModule.Ticks.
    /// Zero is tested first, so it bypasses the tick lookup.
    /// </summary>
    private void txtBSPOdds_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double odds = Convert.ToDouble(((TextEdit)sender).Text);
        odds = Math.Round(odds, 2, MidpointRounding.AwayFromZero);

        if (odds == 0) {
          ((TextEdit)sender).Text = odds.ToString("F2");
          ((TextEdit)sender).ForeColor = Color.Empty;
          e.Cancel = false;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
        else if (odds < 1.01) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be at least 1.01");
          OnValidationComplete(vce);
        }
        else if (odds > 1000) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be 1000 or less");
          OnValidationComplete(vce);
        }
        else if (!CheckValidOdds(odds)) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Invalid Betfair odds");
          OnValidationComplete(vce);
        }
        else {
          ((TextEdit)sender).Text = odds.ToString("F2");
          ((TextEdit)sender).ForeColor = Color.Empty;
          e.Cancel = false;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
      }
      catch {
        ((TextEdit)sender).ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be a number between 1.01 and 1000");
        OnValidationComplete(vce);
      }
    }

    /// <summary>
    /// Linear scan of GlobalModule.Ticks that stops at the first entry exactly equal to odds. It
    /// uses == on doubles with no tolerance, and returns false when the array is empty.
    /// </summary>
    private bool CheckValidOdds(double odds) {
      bool oddsFound = false;
      for (int i = 0; !oddsFound && i < GlobalModule.Ticks.Length; i++) {
        if (odds == GlobalModule.Ticks[i])
          oddsFound = true;
      }

      return oddsFound;
    }

    /// <summary>
    /// Accepts 0 to 100 inclusive after rounding. A parse failure and an out-of-range value send
    /// the same message.
    /// </summary>
    private void txtHorseMaxRF_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double ratio = Convert.ToDouble(((TextEdit)sender).Text);
        ratio = Math.Round(ratio, 2, MidpointRounding.AwayFromZero);

        if (ratio < 0 || ratio > 100) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Max RF must be a number between 0 and 100");
          OnValidationComplete(vce);
        }
        else {
          ((TextEdit)sender).Text = ratio.ToString("F2");
          ((TextEdit)sender).ForeColor = Color.Empty;
          e.Cancel = false;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
      }
      catch {
        ((TextEdit)sender).ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Max RF must be a number between 0 and 100");
        OnValidationComplete(vce);
      }
    }

    /// <summary>
    /// Same rules and bounds as txtHorseMaxRF_Validating, with "Ratio" in the message.
    /// </summary>
    private void txtOddsRatio_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double ratio = Convert.ToDouble(((TextEdit)sender).Text);
        ratio = Math.Round(ratio, 2, MidpointRounding.AwayFromZero);

        if (ratio < 0 || ratio > 100) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Ratio must be a number between 0 and 100");
          OnValidationComplete(vce);
        }
        else {
          ((TextEdit)sender).Text = ratio.ToString("F2");
          ((TextEdit)sender).ForeColor = Color.Empty;
          e.Cancel = false;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
      }
      catch {
        ((TextEdit)sender).ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Ratio must be a number between 0 and 100");
        OnValidationComplete(vce);
      }
    }

    /// <summary>
    /// Requires a value greater than zero after rounding, so 0.004 rounds to 0.00 and is rejected.
    /// </summary>
    private void txtHorseFavs_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double units = Convert.ToDouble(((TextEdit)sender).Text);
        units = Math.Round(units, 2, MidpointRounding.AwayFromZero);

        if (units <= 0) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Units must be a number greater than 0");
          OnValidationComplete(vce);
        }
        else {
          ((TextEdit)sender).Text = units.ToString("F2");
          ((TextEdit)sender).ForeColor = Color.Empty;
          e.Cancel = false;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
      }
      catch {
        ((TextEdit)sender).ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Units must be a number greater than 0");
        OnValidationComplete(vce);
      }
    }

    /// <summary>
    /// Same 1.01 to 1000 bounds and messages as txtOdds_Validating.
    /// </summary>
    private void txtRange_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double odds = Convert.ToDouble(((TextEdit)sender).Text);
        odds = Math.Round(odds, 2, MidpointRounding.AwayFromZero);

        if (odds < 1.01) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be at least 1.01");
          OnValidationComplete(vce);
        }
        else if (odds > 1000) {
          ((TextEdit)sender).ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be 1000 or less");
          OnValidationComplete(vce);
        }
        else {
          ((TextEdit)sender).Text = odds.ToString("F2");
          ((TextEdit)sender).ForeColor = Color.Empty;
          e.Cancel = false;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
      }
      catch {
        ((TextEdit)sender).ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Odds must be a number between 1.01 and 1000");
        OnValidationComplete(vce);
      }
    }

    /// <summary>
    /// Reads and writes txtProfitTarget directly rather than through sender. The value may carry a
    /// "%" sign, which is stripped before parsing and added back to the display.
    /// </summary>
    private void txtProfitTarget_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        // Replace removes every "%", so "12.5%%" and "12.5%" both end up as "12.50%".
        bool pct = this.txtProfitTarget.Text.Contains("%");
        double target = Convert.ToDouble((pct ? this.txtProfitTarget.Text.Replace("%", "") : this.txtProfitTarget.Text));
        target = Math.Round(target, 2, MidpointRounding.AwayFromZero);

        if (target < 0) {
          // A rejected target marks the parameters dirty, and an accepted one clears the flag at
          // the success step below.
          GlobalModule.dirtyParameters = true;
          this.txtProfitTarget.ForeColor = Color.Red;
          e.Cancel = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Profit target must be greater than or equal to zero");
          OnValidationComplete(vce);
        }
        else {
          target = Math.Round(target, 2, MidpointRounding.AwayFromZero);
          this.txtProfitTarget.Text = string.Format("{0:F2}{1}", target, pct ? "%" : "");
          this.txtProfitTarget.ForeColor = Color.Empty;
          GlobalModule.dirtyParameters = false;
          e.Cancel = false;
          // _ResetTargets is set only for a percentage target entered while
          // Parameters.SessionRaceCount is zero.
          if (Parameters.SessionRaceCount == 0)
            if (pct)
              _ResetTargets = true;
          ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
          OnValidationComplete(vce);
        }
      }
      catch {
        GlobalModule.dirtyParameters = true;
        this.txtProfitTarget.ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Please enter a number");
        // The parse-failure message also mentions percentages when Parameters.UseVirtualBank is
        // set.
        if (Parameters.UseVirtualBank)
          vce.Message = "Please enter a number or percentage";
        OnValidationComplete(vce);
      }
    }

    /// <summary>
    /// Any parsable number is accepted: a positive entry is negated, so "25" is stored and shown as
    /// "-25.00". The value is never rejected for its size.
    /// </summary>
    private void txtStopLoss_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double loss = Convert.ToDouble(this.txtStopLoss.Text);
        if (loss > 0)
          loss = loss * -1;

        // Unlike the other handlers, this one rounds to even (banker's rounding).
        loss = Math.Round(loss, 2, MidpointRounding.ToEven);
        this.txtStopLoss.Text = loss.ToString("F2");
        this.txtStopLoss.ForeColor = Color.Empty;
        GlobalModule.dirtyParameters = false;
        e.Cancel = false;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("");
        OnValidationComplete(vce);
      }
      catch {
        GlobalModule.dirtyParameters = true;
        this.txtStopLoss.ForeColor = Color.Red;
        e.Cancel = true;
        ValidationCompleteEventArgs vce = new ValidationCompleteEventArgs("Stop loss must be less than or equal to zero");
        OnValidationComplete(vce);
      }
    }

    #endregion

    /// <summary>
    /// Has no body, so calling it changes nothing.
    /// </summary>
    public void AdjustUI() {
    }

    /// <summary>
    /// Does nothing unless Criteria.Auto is set. It loads a selection file named after the parent
    /// control's text and GlobalModule.loadDate, then binds the runners of the race focused in
    /// grdRaces to grdRunners.
    /// </summary>
    public void AutoLoad() {
      if (!Criteria.Auto)
        return;

      // Builds the path as Selections under the startup folder, the parent's Text, an underscore,
      // and the load date as eight digits (year, month, day) with a .csv extension. this.Parent
      // must be set.
      string filename = $"{Application.StartupPath}\\Selections\\{this.Parent.Text}_{GlobalModule.loadDate:yyyyMMdd}.csv";
      bool runnersLoaded = LoadSelectionFile(filename, false, true);

      if (Races != null && Races.Count > 0) {
        DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.grdRaces.FocusedView;
        // Convert.ToInt32 turns a null cell value into 0.
        int raceNo = Convert.ToInt32(view.GetRowCellValue(view.FocusedRowHandle, view.Columns["RaceNo"]));
        if (raceNo >= 0) {
          // The RaceNo value indexes GlobalModule.TodaysBetfairRaces directly, whereas Races is
          // indexed through GetRaceIndexByRaceNo; the two lists are looked up in different ways.
          if (GlobalModule.TodaysBetfairRaces != null && GlobalModule.TodaysBetfairRaces.Count > 0 && GlobalModule.TodaysBetfairRaces[raceNo].Runners != null) {
            int raceIdx = GetRaceIndexByRaceNo(raceNo);

            if (raceIdx >= 0) {
              if (this.chkDisplayHorseNumber.Checked)
                this.gcRunnerName.FieldName = "DisplayName";
              else
                this.gcRunnerName.FieldName = "Name";

              this.grdRunners.DataSource = Races[raceIdx].Runners;
              this.grdRunners.RefreshDataSource();
            }
          }
        }
        // These flags depend only on whether the file loaded and on Races being non-empty, not on
        // whether the runner grid was bound.
        if (runnersLoaded) {
          _NoSave = true;
          _RunnersAutoLoaded = true;
        }
      }
    }

    /// <summary>
    /// Returns -1 for a negative race index and 2 by default. For sport 1 it can return 1 only when
    /// GetHorseResultsSource() is 0, the race goes in play, and MarketType is not 2. For sport 2
    /// with dog source 0 or 1, Country 1 gives 1 and any other country gives 2. Other sports give
    /// 2.
    /// </summary>
    public int GetResultType(int nRace) {
      if (nRace < 0)
        return -1;

      int resultType = 2;
      int sport = GlobalModule.TodaysBetfairRaces[nRace].Sport;
      switch (sport) {
        case 1:
          if (GetHorseResultsSource() == 0) {
            if (!GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay)
              resultType = 2;
            else if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 2)
              resultType = 2;
            else
              resultType = 1;
          }
          break;
        case 2:
          int dogSource = GetDogResultsSource();
          if (dogSource == 0 || dogSource == 1)
            resultType = GlobalModule.TodaysBetfairRaces[nRace].Country == 1 ? 1 : 2;
          break;
      }
      return resultType;
    }

    /// <summary>
    /// Like GetResultType, but for a race that holds live bets, horse source 1, dog source 2, a
    /// detected dead heat, or a detected abandonment forces 2. Otherwise, for example, a horse race
    /// with source 0 that goes in play on a non-PLACE market gives 1.
    /// </summary>
    public int GetFinalResultType(int nRace) {
      if (nRace < 0)
        return -1;

      int resultType = 2;
      int sport = GlobalModule.TodaysBetfairRaces[nRace].Sport;
      switch (sport) {
        case 1:
          int horseSource = GetHorseResultsSource();
          // RaceContainsLiveBets may be called up to three times, because each branch tests its
          // own condition first and only then checks for live bets.
          if (horseSource == 1 && RaceContainsLiveBets(nRace))
            resultType = 2;
          else if (GlobalModule.TodaysBetfairRaces[nRace].DeadHeatDetected && RaceContainsLiveBets(nRace))
            resultType = 2;
          else if (GlobalModule.TodaysBetfairRaces[nRace].AbandonedRaceDetected && RaceContainsLiveBets(nRace))
            resultType = 2;
          else if (horseSource == 0)
            resultType = GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nRace].MarketType != (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.PLACE ? 1 : 2;
          break;
        case 2:
          int dogSource = GetDogResultsSource();
          if (dogSource == 2 && RaceContainsLiveBets(nRace))
            resultType = 2;
          else if (GlobalModule.TodaysBetfairRaces[nRace].DeadHeatDetected && RaceContainsLiveBets(nRace))
            resultType = 2;
          else if (GlobalModule.TodaysBetfairRaces[nRace].AbandonedRaceDetected && RaceContainsLiveBets(nRace))
            resultType = 2;
          else if (dogSource == 0 || dogSource == 1)
            resultType = GlobalModule.TodaysBetfairRaces[nRace].Country == 1 ? 1 : 2;
          break;
      }
      return resultType;
    }


    #region Privates

    /// <summary>
    /// Returns true at the first race that is Included, has non-empty DisplaySelections and has
    /// AwaitingResult above zero. Only that race is written to the debug log, and only when
    /// Parameters.LogDebug is set. A null Races gives false.
    /// </summary>
    private bool AwaitingRaceResults() {
      bool awaiting = false;
      for (int i = 0; !awaiting && Races != null && i < Races.Count; i++) {
        if (Races[i].Included && Races[i].DisplaySelections != null && Races[i].DisplaySelections != string.Empty && Races[i].AwaitingResult > 0) {
          string l = $"AwaitingRaceResults: Race:{Races[i].StartTime} {Races[i].Venue} - DisplaySelections:{Races[i].DisplaySelections} AwaitingResult:{Races[i].AwaitingResult}";
          if (Parameters.LogDebug)
            Utils.LogDebug(DebugLog, l);
          awaiting = true;
        }
      }
      return awaiting;
    }

    /// <summary>
    /// Keeps a four-step cycle: the remainder of SessionWinningRun divided by 4 selects the
    /// multiplier, so a run of 5 uses position 1. C#'s % keeps the sign of the left operand, so a
    /// negative run gives a negative position.
    /// </summary>
    private void Calculate1326Stake() {
      int idx = Parameters.SessionWinningRun % 4;
      Parameters.Stake = Parameters.Back_1326_DefaultStake * Get1326Stake(idx);
      Parameters.AdjStake = Parameters.Stake;
      DisplayNextStake();
    }

    /// <summary>
    /// For BetType 0, picks one of 13 odds bands in Back_Secure_SecurePct and turns that entry into
    /// a fraction by dividing by 100. Any other bet type leaves the fraction at 0, which makes the
    /// stake 0.
    /// </summary>
    private double CalculateSecureStake(double odds) {
      double averageWinPct = 0;

      #region Secure

      if (Parameters.BetType == 0) {
        // Each band's lower bound is inclusive: odds of exactly 2.1 use index 1, 2.5 uses index 3,
        // and anything 13 or above uses index 12.
        if (odds < 2.1) averageWinPct = Parameters.Back_Secure_SecurePct[0] / 100;
        else if (odds < 2.2) averageWinPct = Parameters.Back_Secure_SecurePct[1] / 100;
        else if (odds < 2.3) averageWinPct = Parameters.Back_Secure_SecurePct[2] / 100;
        else if (odds < 2.6) averageWinPct = Parameters.Back_Secure_SecurePct[3] / 100;
        else if (odds < 3.0) averageWinPct = Parameters.Back_Secure_SecurePct[4] / 100;
        else if (odds < 3.2) averageWinPct = Parameters.Back_Secure_SecurePct[5] / 100;
        else if (odds < 3.5) averageWinPct = Parameters.Back_Secure_SecurePct[6] / 100;
        else if (odds < 4.0) averageWinPct = Parameters.Back_Secure_SecurePct[7] / 100;
        else if (odds < 4.5) averageWinPct = Parameters.Back_Secure_SecurePct[8] / 100;
        else if (odds < 5.5) averageWinPct = Parameters.Back_Secure_SecurePct[9] / 100;
        else if (odds < 7.0) averageWinPct = Parameters.Back_Secure_SecurePct[10] / 100;
        else if (odds < 13) averageWinPct = Parameters.Back_Secure_SecurePct[11] / 100;
        else averageWinPct = Parameters.Back_Secure_SecurePct[12] / 100;
      }

      // For example, a maximum stake of 50 and a band fraction of 0.4 give a stake of 20.00.
      // Math.Round with two places rounds to even at midpoints.
      Parameters.Stake = Math.Round(Parameters.Back_Secure_MaxStake * averageWinPct, 2);
      Parameters.AdjStake = Parameters.Stake;
      DisplayNextStake();

      #endregion

      // Returns AdjStake as it stands after DisplayNextStake, not the local result.
      return Parameters.AdjStake;
    }
    #endregion
  }
}
