using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVEFEN.Data;

namespace SyveVo
{
    /// <summary>
    /// Shows one tab's bet log: its rows of the BetsPlaced table (StrategyID is the tab number),
    /// over the period chosen (life to date, today, yesterday, the last 7 or 30 days, or from a
    /// date), all bets or only live or test ones, optionally without the bets that made no profit,
    /// with bets dutched in one market marked. The options start from the tab's parameters, and the
    /// caller reads the last ones back from the public fields to keep them.
    /// </summary>
    public class ViewLogForm : XtraForm
    {
        public int viewMode;
        public DateTime fromDate;
        public int betFilter;
        public bool markDutchBets;
        public bool ignoreZeroProfit;

        private int TabId;
        /// <summary>
        /// Stays true while the constructor sets the option controls. Their change events would
        /// otherwise reload the log once for each control.
        /// </summary>
        private bool Loading = true;

        private ComboBoxEdit cbViewMode;
        private DateEdit dtFromDate;
        private ComboBoxEdit cbBetFilter;
        private CheckEdit chkMarkDutchBets;
        private CheckEdit chkIgnoreZeroProfit;
        private DataGridView dgvBets;
        private LabelControl labTotal;
        private SimpleButton btnClose;

        public ViewLogForm(int tabId, string title, BetParameters parameters)
        {
            TabId = tabId;
            InitializeComponent();
            Text = string.Format("{0} - Bet Log", title);

            // A stored index outside the list falls back to 0, life to date.
            cbViewMode.SelectedIndex = (parameters.ViewMode >= 0 && parameters.ViewMode < cbViewMode.Items.Count) ? parameters.ViewMode : 0;
            // A date before 2000 is taken as never set, so the picker starts on today.
            dtFromDate.DateTime = (parameters.ViewFromDate.Year >= 2000) ? parameters.ViewFromDate : DateTime.Today;
            cbBetFilter.SelectedIndex = (parameters.ViewBetFilter >= 0 && parameters.ViewBetFilter < cbBetFilter.Items.Count) ? parameters.ViewBetFilter : 0;
            chkMarkDutchBets.Checked = parameters.MarkDutchBets;
            chkIgnoreZeroProfit.Checked = parameters.IgnoreZeroProfit;
            Loading = false;

            // This is the one load after the guard drops. It also fills the public fields the
            // caller reads back.
            Options_Changed(this, EventArgs.Empty);
        }

        private void Options_Changed(object sender, EventArgs e)
        {
            if (Loading)
                return;

            viewMode = cbViewMode.SelectedIndex;
            // Only the day counts, so the time part is dropped.
            fromDate = dtFromDate.DateTime.Date;
            betFilter = cbBetFilter.SelectedIndex;
            markDutchBets = chkMarkDutchBets.Checked;
            ignoreZeroProfit = chkIgnoreZeroProfit.Checked;
            // Index 5 is From date, the only mode that reads the picker.
            dtFromDate.Enabled = (viewMode == 5);

            LoadBets();
        }

        /// <summary>
        /// The first bot date shown. BotDate is stored as yyyy-MM-dd, so dates compare as text.
        /// </summary>
        private string GetFirstDate()
        {
            DateTime today = Convert.ToDateTime(GlobalModule.todaysDate);

            switch (viewMode)
            {
                case 1: return today.ToString("yyyy-MM-dd");
                case 2: return today.AddDays(-1).ToString("yyyy-MM-dd");
                // Six days back plus today makes seven: on the 10th the view starts on the 4th.
                case 3: return today.AddDays(-6).ToString("yyyy-MM-dd");
                // Likewise, 29 days back plus today makes 30.
                case 4: return today.AddDays(-29).ToString("yyyy-MM-dd");
                case 5: return fromDate.ToString("yyyy-MM-dd");
                default: return string.Empty;
            }
        }

        private void LoadBets()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "Date", "Race time", "Course", "Race", "Selection", "Type", "Result", "MarketID" })
                table.Columns.Add(column, typeof(string));
            foreach (string column in new[] { "Odds", "Stake", "P/L" })
                table.Columns.Add(column, typeof(double));

            string sql = "SELECT BotDate, RaceDateTime, Course, RaceDescription, SelectionName, BetType, [Result], MarketID, Odds, Stake, NetProfitLoss FROM BetsPlaced WHERE StrategyID=? AND BotDate>=?";
            if (betFilter > 0)
                sql += " AND DemoMode=?";
            // Yesterday's view ends with yesterday.
            if (viewMode == 2)
                sql += " AND BotDate<?";

            double total = 0.0;
            // The connection is closed in the finally block whether the read succeeds, fails or
            // never opens.
            OleDbConnection conn = new OleDbConnection(GlobalModule.DBConnection);
            try
            {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand(sql + " ORDER BY BotDate", conn))
                {
                    // OleDb binds ? markers by position and ignores these names, so parameters
                    // must be added in the order their markers appear in the SQL.
                    cmd.Parameters.AddWithValue("@strategyID", TabId);
                    cmd.Parameters.AddWithValue("@botDate", GetFirstDate());
                    // Filter 1 (live) asks for DemoMode false, and 2 (test) asks for true.
                    if (betFilter > 0)
                        cmd.Parameters.AddWithValue("@demoMode", betFilter == 2);
                    if (viewMode == 2)
                        cmd.Parameters.AddWithValue("@toDate", GlobalModule.todaysDate);

                    using (OleDbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            double profit = reader.IsDBNull(10) ? 0.0 : reader.GetDouble(10);
                            // Anything under half a penny shows as 0.00, so it counts as zero. A
                            // skipped bet is left out of the total as well.
                            if (ignoreZeroProfit && Math.Abs(profit) < 0.005)
                                continue;

                            DataRow row = table.NewRow();
                            // These indices follow both the SELECT list and the table's column
                            // order, so all three must change together.
                            for (int i = 0; i < 8; i++)
                                row[i] = reader.IsDBNull(i) ? string.Empty : reader.GetString(i);
                            row[8] = reader.IsDBNull(8) ? 0.0 : reader.GetDouble(8);
                            row[9] = reader.IsDBNull(9) ? 0.0 : reader.GetDouble(9);
                            row[10] = profit;
                            table.Rows.Add(row);
                            total += profit;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed read is logged, and the rows read before it are still shown.
                Utils.LogException("ViewLog failed to read the bets", ex);
            }
            finally
            {
                conn.Close();
            }

            // This runs before MarketID is dropped, since the dutch key needs it. The column is
            // then kept out of the grid.
            if (markDutchBets)
                MarkDutchBets(table);
            table.Columns.Remove("MarketID");

            dgvBets.DataSource = table;
            labTotal.Text = string.Format("Bets: {0}    P/L: {1:F2}", table.Rows.Count, total);
        }

        /// <summary>
        /// Marks with D, in a first column, each bet that shares its market and side with another
        /// bet of the log.
        /// </summary>
        private static void MarkDutchBets(DataTable table)
        {
            // Counting comes first, so every bet of a group is marked, the first one too. Side is
            // the Type column, so a back and a lay in one market are no pair. Rows skipped as zero
            // profit take no part, and bets with no MarketID group together.
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (DataRow row in table.Rows)
            {
                string key = row["MarketID"] + "|" + row["Type"];
                counts[key] = counts.ContainsKey(key) ? counts[key] + 1 : 1;
            }

            table.Columns.Add("Dutch", typeof(string)).SetOrdinal(0);
            foreach (DataRow row in table.Rows)
                row["Dutch"] = (counts[row["MarketID"] + "|" + row["Type"]] > 1) ? "D" : string.Empty;
        }

        /// <summary>
        /// Every option control calls Options_Changed, which is why the constructor needs the
        /// Loading guard. Close returns OK, and as the CancelButton, so does Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbViewMode = new ComboBoxEdit();
            this.dtFromDate = new DateEdit();
            this.cbBetFilter = new ComboBoxEdit();
            this.chkMarkDutchBets = new CheckEdit();
            this.chkIgnoreZeroProfit = new CheckEdit();
            this.dgvBets = new DataGridView();
            this.labTotal = new LabelControl();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();

            this.cbViewMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbViewMode.Location = new Point(12, 12);
            this.cbViewMode.Size = new Size(120, 20);
            this.cbViewMode.Properties.Items.AddRange(new object[] { "Life to date", "Today", "Yesterday", "Last 7 days", "Last 30 days", "From date" });
            this.cbViewMode.SelectedIndexChanged += new EventHandler(this.Options_Changed);

            this.dtFromDate.Location = new Point(140, 12);
            this.dtFromDate.Size = new Size(100, 20);
            this.dtFromDate.EditValueChanged += new EventHandler(this.Options_Changed);

            this.cbBetFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBetFilter.Location = new Point(248, 12);
            this.cbBetFilter.Size = new Size(100, 20);
            this.cbBetFilter.Properties.Items.AddRange(new object[] { "All bets", "Live bets", "Test bets" });
            this.cbBetFilter.SelectedIndexChanged += new EventHandler(this.Options_Changed);

            this.chkMarkDutchBets.Location = new Point(360, 12);
            this.chkMarkDutchBets.Properties.Caption = "Mark dutch bets";
            this.chkMarkDutchBets.Size = new Size(120, 19);
            this.chkMarkDutchBets.EditValueChanged += new EventHandler(this.Options_Changed);

            this.chkIgnoreZeroProfit.Location = new Point(486, 12);
            this.chkIgnoreZeroProfit.Properties.Caption = "Ignore zero profit";
            this.chkIgnoreZeroProfit.Size = new Size(130, 19);
            this.chkIgnoreZeroProfit.EditValueChanged += new EventHandler(this.Options_Changed);

            this.dgvBets.AllowUserToAddRows = false;
            this.dgvBets.AllowUserToDeleteRows = false;
            this.dgvBets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvBets.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvBets.Location = new Point(12, 40);
            this.dgvBets.ReadOnly = true;
            this.dgvBets.RowHeadersVisible = false;
            this.dgvBets.Size = new Size(760, 380);

            this.labTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labTotal.Location = new Point(12, 433);

            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new Point(697, 428);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";

            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(784, 461);
            this.Controls.AddRange(new Control[] { this.cbViewMode, this.dtFromDate, this.cbBetFilter, this.chkMarkDutchBets, this.chkIgnoreZeroProfit, this.dgvBets, this.labTotal, this.btnClose });
            this.Name = "ViewLogForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
