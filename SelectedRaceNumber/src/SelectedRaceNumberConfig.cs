/*
 * Dialog that shows the plugin's race-number bit mask as sixteen checkboxes, where races 1 to 16
 * map to the values 1 through 32768. The caller fills PluginParams and AllowableRaceNumbers before
 * ShowDialog. On Load, LoadConfig decodes PluginParams and ticks the boxes. The Save button's
 * click handler rebuilds AllowableRaceNumbers from the boxes before the dialog returns OK, and the
 * caller then reads the field.
 */
using System;
using System.Windows.Forms;

namespace SelectedRaceNumber
{
    public partial class SelectedRaceNumberConfig : Form
    {
        /// <summary>
        /// When it decodes to a single part, its value replaces the AllowableRaceNumbers the caller
        /// set.
        /// </summary>
        public string PluginParams;
        public string TabName;

        /// <summary>
        /// Mask that the caller reads after OK; only the bits for races 1 to 16 can be shown or
        /// produced by this form.
        /// </summary>
        public int AllowableRaceNumbers;

        public SelectedRaceNumberConfig()
        {
            InitializeComponent();
        }

        private void SelectedRaceNumberConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The handler starts from 0 so that unticked races drop out, and any bit above race 16
            // in the earlier mask is discarded. Ticking races 1, 2 and 5 gives 1 + 2 + 16 = 19.
            AllowableRaceNumbers = 0;
            if (chkRace1.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 1;
            if (chkRace2.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 2;
            if (chkRace3.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 4;
            if (chkRace4.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 8;
            if (chkRace5.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 16;
            if (chkRace6.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 32;
            if (chkRace7.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 64;
            if (chkRace8.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 128;
            if (chkRace9.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 256;
            if (chkRace10.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 512;
            if (chkRace11.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 1024;
            if (chkRace12.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 2048;
            if (chkRace13.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 4096;
            if (chkRace14.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 8192;
            if (chkRace15.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 16384;
            if (chkRace16.Checked) AllowableRaceNumbers = AllowableRaceNumbers + 32768;
        }

        #region Private Methods

        private void LoadConfig()
        {
            string[] TempParams = MIVEFEN.Utils.Utils.EDCode(PluginParams, false).Split('|');

            // If PluginParams splits into more than one part, the mask supplied by the caller is
            // shown instead.
            if (TempParams.Length == 1)
            {
                try
                {
                    AllowableRaceNumbers = Convert.ToInt32(TempParams[0].Trim());
                }
                catch
                {
                    // Unparsable text clears every checkbox below.
                    AllowableRaceNumbers = 0;
                }
            }

            // Each box is ticked when its bit is set, so a mask of 19 ticks races 1, 2 and 5 and
            // leaves the rest clear.
            chkRace1.Checked = ((AllowableRaceNumbers & 1) == 1);
            chkRace2.Checked = ((AllowableRaceNumbers & 2) == 2);
            chkRace3.Checked = ((AllowableRaceNumbers & 4) == 4);
            chkRace4.Checked = ((AllowableRaceNumbers & 8) == 8);
            chkRace5.Checked = ((AllowableRaceNumbers & 16) == 16);
            chkRace6.Checked = ((AllowableRaceNumbers & 32) == 32);
            chkRace7.Checked = ((AllowableRaceNumbers & 64) == 64);
            chkRace8.Checked = ((AllowableRaceNumbers & 128) == 128);
            chkRace9.Checked = ((AllowableRaceNumbers & 256) == 256);
            chkRace10.Checked = ((AllowableRaceNumbers & 512) == 512);
            chkRace11.Checked = ((AllowableRaceNumbers & 1024) == 1024);
            chkRace12.Checked = ((AllowableRaceNumbers & 2048) == 2048);
            chkRace13.Checked = ((AllowableRaceNumbers & 4096) == 4096);
            chkRace14.Checked = ((AllowableRaceNumbers & 8192) == 8192);
            chkRace15.Checked = ((AllowableRaceNumbers & 16384) == 16384);
            chkRace16.Checked = ((AllowableRaceNumbers & 32768) == 32768);
        }
        #endregion          
    }
}
