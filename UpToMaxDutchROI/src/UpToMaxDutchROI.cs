/*
 * Filters the back selections handed to the plugin down to a group of the shortest-priced runners
 * whose combined dutch ROI lies between MinROI and MaxROI, and always clears any lay selections.
 * The three settings travel as one pipe-joined string: Initialise runs it through EDCode with
 * false and splits it, and SaveConfig joins the fields and runs them through EDCode with true.
 * GetSelections calls PreConditions and then CheckMaxBook. CheckMaxBook ranks the runners by price
 * with GetAndRankRunners, grows price-ordered prefixes with GetRunnerSubset, and scores each
 * prefix with GetROI and IsValidROI. The config form shares the same fields: Config copies them
 * into the form before showing it and copies them back after OK.
 */
using TBE.PluginsInterface;
using MIVEFEN.Data;
using MIVEFEN.Utils;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UpToMaxDutchROI
{
    public class UpToMaxDutchROI : TBE.PluginsInterface.IPostSelectPluginInterface
    {
        private string PluginName = "UpToMaxDutchROI";
        private int Sport = 3;
        private int PluginType = 3;
        /// <summary>
        /// Set to true only when Initialise parses MaxROI or when the config dialog closes with OK.
        /// </summary>
        private bool Initialised = false;
        private bool Configurable = true;
        /// <summary>
        /// Holds the last settings string that was received or built, and Config returns it
        /// unchanged when the dialog is cancelled.
        /// </summary>
        private string PluginParams = string.Empty;

        private string TabName;
        private double MinROI;
        private double MaxROI;
        private bool MaximiseSelections;


    #region Interface Methods
        public string GetName()
        {
            return this.PluginName;
        }

        public int GetSport()
        {
            return this.Sport;
        }

        public int GetType()
        {
            return this.PluginType;
        }

        public bool IsInitialised()
        {
            return this.Initialised;
        }

        /// <summary>
        /// Only a split of exactly three parts with a non-blank first part is applied; otherwise
        /// the fields keep their previous values. For "1.5|10|True", MinROI becomes 1.5, MaxROI
        /// becomes 10 and MaximiseSelections becomes true. A bad MinROI or MaximiseSelections falls
        /// back to its default without blocking, but only a MaxROI that parses sets Initialised.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;

            string[] sPluginDetails = MIVEFEN.Utils.Utils.EDCode(sParameters, false).Split(new char[] { '|' });
            // Bit of validation here just to make sure we're not messing with stuff we shouldn't
            if ((sPluginDetails.Length == 3) && (sPluginDetails[0].Trim() != string.Empty))
            {
                try
                {
                    MinROI = Convert.ToDouble(sPluginDetails[0]);
                }
                catch
                {
                    MinROI = 0;
                }

                try
                {
                    MaxROI = Convert.ToDouble(sPluginDetails[1]);
                    Initialised = true;
                }
                catch
                {
                    MaxROI = 0;
                }

                try
                {
                    MaximiseSelections = Convert.ToBoolean(sPluginDetails[2]);
                }
                catch
                {
                    MaximiseSelections = false;
                }
            }

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return this.Configurable;
        }

        /// <summary>
        /// The form's Load handler re-reads PluginParams, so the values copied in here are the
        /// fallback when that string does not split into three parts.
        /// </summary>
        public string Config()
        {
            UpToMaxDutchROIConfig configForm = new UpToMaxDutchROIConfig();
            configForm.TabName = TabName;
            configForm.PluginParams = PluginParams;
            configForm.MinROI = MinROI;
            configForm.MaxROI = MaxROI;
            configForm.MaximiseSelections = MaximiseSelections;

            if (configForm.ShowDialog() == DialogResult.OK)
            {
                MinROI = configForm.MinROI;
                MaxROI = configForm.MaxROI;
                MaximiseSelections = configForm.MaximiseSelections;

                PluginParams = SaveConfig();
                Initialised = true;
            }
            // ShowDialog does not dispose a modal form, so it is disposed here whichever button
            // closed it.
            configForm.Dispose();
            return PluginParams;
        }
       
        public string GetConfigDetails()
        {
            // Everything we need should have been stored
            PluginParams = SaveConfig();
            return PluginParams;
        }

        /// <summary>
        /// The back list is replaced by the chosen dutch group, or by an empty string. Any lay list
        /// is emptied, because the plugin only works on back prices.
        /// </summary>
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, MIVEFEN.Data.BetfairRaces globalRaceDetails, 
            MIVEFEN.Data.MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    backSelections = CheckMaxBook(Parameters, globalRaceDetails, systemRaceDetails, backSelections, 0, ref errorMsg);
                }
                if (!string.IsNullOrEmpty(laySelections))
                {
                    laySelections = string.Empty;
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: UpToMaxDutchROI - Bet Type must be BACK";
            }
        }
    #endregion    // Interface Methods


        #region Private Methods
        /// <summary>
        /// Fails only for BetType 1, the value that GetAndRankRunners pairs with Lay1Price.
        /// </summary>
        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, MIVEFEN.Data.BetfairRaces globalRaceDetails)
        {
            // This works only for back bets
            if (Parameters.BetType == 1)
            {
                return false;
            }

            int sport = globalRaceDetails.Sport;

            return true;
        }

        // Save the parameters
        private string SaveConfig()
        {
            // The field order must match what Initialise and LoadConfig split out. For example, 2,
            // 15.5 and false give "2|15.5|False" before encoding, and Convert.ToBoolean reads
            // "False" back.
            string pluginParams = MinROI + "|" + MaxROI + "|" + MaximiseSelections;
            return (MIVEFEN.Utils.Utils.EDCode(pluginParams, true));
        }

        //---------- Check the Selections to find the dutch that falls within the ROI range
        private string CheckMaxBook(BetParameters Parameters, MIVEFEN.Data.BetfairRaces globalRaceDetails,
            MIVEFEN.Data.MonitoredRaces systemRaceDetails, string selectionsToCheck, int nBetType, ref string errorMsg)
        {
            string finalSelections = string.Empty;
            errorMsg = string.Empty;

            // If any bets were already attempted on this race, nothing is selected again.
            if ((systemRaceDetails.AttemptedBets != null) && (systemRaceDetails.AttemptedBets.Count > 0))
            {
                return string.Empty;
            }

            if (selectionsToCheck.Split(new char[] { '|' }).Length == 0)
            {
                return string.Empty;
            }

            //---------- Get the List of runners in the focus here
            List<RaceRunner> sortedRunnerList = GetAndRankRunners(globalRaceDetails, Parameters);

            if ((sortedRunnerList == null) || (sortedRunnerList.Count == 0))
            {
                finalSelections = string.Empty;
                errorMsg = "PLUGIN: UpToMaxDutchROI - No prices to evaluate";
            }

            else if (MaxROI <= 0)
            {
                finalSelections = string.Empty;
                errorMsg = "PLUGIN: UpToMaxDutchROI - MaxROI needs to be higher than zero";
            }
            else
            {
                // ROI equals (1/book - 1)*100, where book is the sum of 1/odds, so adding a runner
                // always lowers it. With odds 3.0, 4.0 and 6.0, the prefixes score 200, 71.43 and
                // 33.33. With MinROI 50 and MaxROI 100, the first prefix is too high, the second
                // is kept, and the third stops the loop.
                double currentROI = 0;
                // Take the first item, the 2 first items, 3 first items, etc
                for (int cnt = 1; cnt <= sortedRunnerList.Count; cnt++)
                {
                    List<RaceRunner> dutchSelections = GetRunnerSubset(sortedRunnerList, cnt);
                    
                    if (dutchSelections != null)
                    {
                        currentROI = GetROI(dutchSelections);
                        Console.WriteLine($"{TabName} : ROI={currentROI:F2} Selections:{GetSelectionString(dutchSelections)}");
                        if (IsValidROI(currentROI))
                        {
                            finalSelections = GetSelectionString(dutchSelections);

                            // Forcing cnt to Count ends the loop after the first valid prefix.
                            // When MaximiseSelections is true the loop keeps going, so the largest
                            // valid prefix overwrites the smaller ones.
                            if (MaximiseSelections == false)
                            {
                                cnt = sortedRunnerList.Count;
                            }
                        }
                        // Because ROI only falls as runners are added, no longer prefix can get
                        // back above MinROI, so the search stops here.
                        if (currentROI < MinROI)
                        {
                            cnt = sortedRunnerList.Count;
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(finalSelections) == false)
            {
                Console.WriteLine($"{TabName} : FinalSelections={finalSelections}");
            }
            return finalSelections;
        }

        /// <summary>
        /// A non-positive ROI is always rejected. When MinROI is positive the accepted range is
        /// MinROI to MaxROI, both ends included. Otherwise the second test reduces to ROI above
        /// zero and at most MaxROI.
        /// </summary>
        private bool IsValidROI(double ROI)
        {
            if (ROI <= 0)
            {
                return false;
            }
            if ((MinROI > 0) && (ROI >= MinROI)
            && (ROI <= MaxROI))
            {
                return true;
            }
            else if ((ROI > MinROI) && (ROI <= MaxROI))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the same pipe-separated ID format that the selection strings use, for example
        /// "101|205". An empty list gives an empty string.
        /// </summary>
        private string GetSelectionString(List<RaceRunner> sels)
        {
            string selectionString = string.Empty;
            for (int i = 0; i < sels.Count; i++)
            {
                if (i == 0)
                    selectionString = sels[i].SelectionID.ToString();
                else
                    selectionString = $"{selectionString}|{sels[i].SelectionID}";
            }
            return selectionString;
        }

        //----- Get a subset of the race runners
        private List<RaceRunner> GetRunnerSubset(List<RaceRunner> runners, int maxRunners)
        {
            List<RaceRunner> dutchSelections = new List<RaceRunner>();

            for (int cnt = 0; cnt < maxRunners; cnt++)
            {
                dutchSelections.Add(runners[cnt]);
            }

            return dutchSelections;
        }

        /// <summary>
        /// Uses the product of all odds as a common stake base. Each term odds/Odds[i] is the stake
        /// that returns that product, so sum is the total outlay. For odds 3.0 and 4.0, the product
        /// is 12 and sum is 4 + 3 = 7, giving (12 - 7) / 7 * 100 = 71.43.
        /// </summary>
        private double GetROI(List<RaceRunner> sels)
        {
            double backROI = 0;

            if ((sels == null) || sels.Count == 0)
            {
                return backROI;
            }
            double prob = 0;
            double odds = 1;
            for (int cnt = 0; cnt < sels.Count; cnt++)
            {
                prob += 1 / sels[cnt].Odds;
                odds = odds * sels[cnt].Odds;
            }

            // Now calculate the ROI
            double sum = 0;
            for (int cnt = 0; cnt < sels.Count; cnt++)
            {
                sum += odds / sels[cnt].Odds;
            }
            // The result is rounded to two places, half away from zero, so it compares directly
            // with the two-decimal bounds set in the form.
            backROI = Math.Round(((odds - sum) / sum) * 100.0d, 2, MidpointRounding.AwayFromZero);
            return backROI;
        }

        /// <summary>
        /// Returns -2 when the race has no runner array, -1 when the ID is not found, and otherwise
        /// the index of the first match.
        /// </summary>
        private static int GetIndexFromSelectionID(MIVEFEN.Data.BetfairRaces theRace, int nSelectionID)
        {
            int runnerIndex = -1;

            if (theRace.Runners == null)
            {
                return -2;
            }

            for (int cnt = 0; cnt < theRace.Runners.Length && (runnerIndex == -1); cnt++)
            {
                if (theRace.Runners[cnt].SelectionID == nSelectionID)
                {
                    runnerIndex = cnt;
                }
            }

            return runnerIndex;
        }

        /// <summary>
        /// Builds one entry for each runner that is not a non-runner and has a positive price, and
        /// reads the lay or back top price depending on BetType.
        /// </summary>
        private List<RaceRunner> GetAndRankRunners(BetfairRaces globalRaceInfo, BetParameters Parameters)
        {
            // Get prices and rank
            List<RaceRunner> listPrices = new List<RaceRunner>();

            foreach (BetfairRunnerInfo runner in globalRaceInfo.MarketInfo.Runners)
            {
                if (runner.NonRunner == false)
                {
                    RaceRunner rr = new RaceRunner();

                    rr.SelectionID = runner.SelectionID;
                    //---------- Are we using the Back or the Lay odds?
                    rr.Odds = (Parameters.BetType == 1 ? runner.Lay1Price : runner.Back1Price);
                    // BookValue is the implied percentage, so odds of 4.0 give 25. It is computed
                    // before the positive-odds test, but entries with zero odds are dropped
                    // anyway.
                    rr.BookValue = Math.Round(100 / rr.Odds, 2);
                    if (rr.Odds > 0)
                    {
                        listPrices.Add(rr);
                    }
                }
            }

            if (listPrices.Count > 0)
            {
                // Ascending order puts the shortest prices first, which is the order the prefix
                // search in CheckMaxBook relies on. List.Sort is not stable, so runners with equal
                // odds may come out in any order.
                listPrices.Sort(delegate (RaceRunner x, RaceRunner y)
                {
                    return x.Odds.CompareTo(y.Odds);
                });

                // Dense ranking: equal odds share a rank, so 2.0, 2.0 and 3.5 get ranks 1, 1 and
                // 2.
                int rank = 1;
                listPrices[0].Rank = rank;
                for (int cntr = 1; cntr < listPrices.Count; cntr++)
                {
                    if (listPrices[cntr].Odds > listPrices[cntr - 1].Odds)
                    {
                        rank += 1;
                    }
                    listPrices[cntr].Rank = rank;
                }
            }
            else
            {
                // Returns null instead of an empty list; CheckMaxBook checks for both.
                listPrices = null;
            }

            return listPrices;
        }
    #endregion

    }   // End UpToMaxDutchROI

    /// <summary>
    /// One priced runner: its selection ID, the chosen price, a dense price rank and the implied
    /// book percentage.
    /// </summary>
    internal class RaceRunner
    {
        public long SelectionID;
        public double Odds;
        public int Rank;
        public double BookValue;
    }

    /// <summary>
    /// Dialog whose public fields carry the settings in and out. Config fills them before
    /// ShowDialog and reads them back after OK.
    /// </summary>
    public class UpToMaxDutchROIConfig : System.Windows.Forms.Form
    {
        public string TabName;
        public string PluginParams;

        public double MinROI;
        public double MaxROI;
        public bool MaximiseSelections;

        #region Windows Form Designer generated code
        private System.ComponentModel.Container components = null;
        #endregion

        private Button btnSave;
        private Button btnCancel;
        private TextBox txtMaxROI;
        private Label label1;
        private TextBox txtMinROI;
        private Label label2;
        private CheckBox chkMaximiseSelections;

        public UpToMaxDutchROIConfig () : base ()
        {
            InitializeComponent();
        }

        #region EventHandlers
        private void UpToMaxDutchROIConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        /// <summary>
        /// btnSave has DialogResult OK, so the dialog closes with OK after this handler stores the
        /// parsed values. Text that fails to parse is stored as 0.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                MinROI = Convert.ToDouble(txtMinROI.Text);
            }
            catch
            {
                MinROI = 0;
            }

            try
            {
                MaxROI = Convert.ToDouble(txtMaxROI.Text);
            }
            catch
            {
                MaxROI = 0;
            }
            MaximiseSelections = chkMaximiseSelections.Checked;
        }
        #endregion    // EventHandlers

        // Load the config from the PluginParams
        void LoadConfig()
        {
            // All three values are parsed in one try block, so any failure resets all three to
            // their defaults. A string that does not split into three parts leaves the values
            // Config copied in.
            string[] user_data = MIVEFEN.Utils.Utils.EDCode(this.PluginParams, false).Split(new char[] { '|' });
            if (user_data.Length == 3)
            {
                try
                {
                    MinROI = Convert.ToDouble(user_data[0].Trim());
                    MaxROI = Convert.ToDouble(user_data[1].Trim());
                    MaximiseSelections = Convert.ToBoolean(user_data[2].Trim());
                }
                catch
                {
                    MinROI = 0;
                    MaxROI = 0;
                    MaximiseSelections = false;
                }
            }

            txtMinROI.Text = MinROI.ToString("F2");
            txtMaxROI.Text = MaxROI.ToString("F2");
            chkMaximiseSelections.Checked = MaximiseSelections;
        }

        /// <summary>
        /// Shared by both ROI boxes. It rounds the value to two places half away from zero and
        /// writes it back, so 7.125 becomes 7.13. A negative or unparsable entry turns the text red
        /// and cancels validation, which keeps focus in the box.
        /// </summary>
        private void txtROI_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double ROI = Convert.ToDouble(((TextBox)sender).Text);
                ROI = Math.Round(ROI, 2, MidpointRounding.AwayFromZero);
                if (ROI < 0)
                {
                    ((TextBox)sender).ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)sender).Text = ROI.ToString("F2");
                    ((TextBox)sender).ForeColor = System.Drawing.Color.Black;
                    e.Cancel = false;
                }
            }
            catch
            {
                ((TextBox)sender).ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
            }
        }

    
    #region Windows Form Designer generated code
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// btnSave and btnCancel are the form's Accept and Cancel buttons. ControlBox is false, so
        /// the dialog has no title-bar close button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpToMaxDutchROIConfig));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtMaxROI = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMinROI = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkMaximiseSelections = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(136, 84);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(8, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtMaxROI
            // 
            this.txtMaxROI.Location = new System.Drawing.Point(92, 29);
            this.txtMaxROI.Name = "txtMaxROI";
            this.txtMaxROI.Size = new System.Drawing.Size(75, 20);
            this.txtMaxROI.TabIndex = 2;
            this.txtMaxROI.Validating += new System.ComponentModel.CancelEventHandler(this.txtROI_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Max dutch ROI:";
            // 
            // txtMinROI
            // 
            this.txtMinROI.Location = new System.Drawing.Point(92, 7);
            this.txtMinROI.Name = "txtMinROI";
            this.txtMinROI.Size = new System.Drawing.Size(75, 20);
            this.txtMinROI.TabIndex = 1;
            this.txtMinROI.Validating += new System.ComponentModel.CancelEventHandler(this.txtROI_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Min dutch ROI:";
            // 
            // chkMaximiseSelections
            // 
            this.chkMaximiseSelections.AutoSize = true;
            this.chkMaximiseSelections.Location = new System.Drawing.Point(92, 53);
            this.chkMaximiseSelections.Name = "chkMaximiseSelections";
            this.chkMaximiseSelections.Size = new System.Drawing.Size(119, 17);
            this.chkMaximiseSelections.TabIndex = 11;
            this.chkMaximiseSelections.Text = "Maximise selections";
            this.chkMaximiseSelections.UseVisualStyleBackColor = true;
            // 
            // UpToMaxDutchROIConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(220, 114);
            this.ControlBox = false;
            this.Controls.Add(this.chkMaximiseSelections);
            this.Controls.Add(this.txtMinROI);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtMaxROI);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpToMaxDutchROIConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Up To Max Dutch ROI";
            this.Load += new System.EventHandler(this.UpToMaxDutchROIConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    #endregion    // Windows Form Designer generated code
    }   // End UpToMaxDutchROIConfig
}   // End namespace UpToMaxDutchROI
