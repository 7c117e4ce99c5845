using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Timers;
using System.Web;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Web.Services.Description;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;


using MIVEFEN.Data;
using MIVEFEN.Utils;

using BitFactory.Logging;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;


using Newtonsoft.Json;

namespace SyveVo
{
    /// <summary>
    /// It displays 2 groups: one that lets the user select the raced venue
    /// and the time of the race and another group that holds the grid with
    /// the runners and their odds.
    /// </summary>
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BettingSystem));
            DevExpress.XtraGrid.GridFormatRule gridFormatRule1 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue1 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule2 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue2 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            this.gcWinner.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcWinner.OptionsColumn.AllowIncrementalSearch = false;
            this.gcWinner.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcWinner.OptionsColumn.AllowMove = false;
            this.gcWinner.OptionsColumn.AllowShowHide = false;
            this.gcWinner.OptionsColumn.AllowSize = false;
            this.gcWinner.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcWinner.OptionsColumn.FixedWidth = true;
            this.gcWinner.OptionsColumn.ReadOnly = true;
            this.gcWinner.OptionsColumn.ShowInCustomizationForm = false;
            this.gcWinner.OptionsColumn.TabStop = false;
            this.gcWinner.Visible = true;
            this.gcWinner.VisibleIndex = 9;
            this.gcWinner.Width = 110;
            // 
            // gcTime
            // 
            this.gcTime.Caption = "Time";
            this.gcTime.DisplayFormat.FormatString = "HH:mm";
            this.gcTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcTime.FieldName = "DisplayStartTime";
            this.gcTime.Name = "gcTime";
            this.gcTime.OptionsColumn.AllowEdit = false;
            this.gcTime.OptionsColumn.AllowFocus = false;
            this.gcTime.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcTime.OptionsColumn.AllowIncrementalSearch = false;
            this.gcTime.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcTime.OptionsColumn.AllowMove = false;
            this.gcTime.OptionsColumn.AllowShowHide = false;
            this.gcTime.OptionsColumn.AllowSize = false;
            this.gcTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcTime.OptionsColumn.FixedWidth = true;
            this.gcTime.OptionsColumn.ReadOnly = true;
            this.gcTime.OptionsColumn.ShowInCustomizationForm = false;
            this.gcTime.OptionsColumn.TabStop = false;
            this.gcTime.Visible = true;
            this.gcTime.VisibleIndex = 1;
            this.gcTime.Width = 40;
         
            // 
            // gcAwaitingResultFlag
            // 
            this.gcAwaitingResultFlag.Caption = "AwaitingResultFlag";
            this.gcAwaitingResultFlag.FieldName = "AwaitingResultFlag";
            this.gcAwaitingResultFlag.Name = "gcAwaitingResultFlag";
            this.gcAwaitingResultFlag.OptionsColumn.AllowEdit = false;
            this.gcAwaitingResultFlag.OptionsColumn.AllowFocus = false;
            this.gcAwaitingResultFlag.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcAwaitingResultFlag.OptionsColumn.AllowIncrementalSearch = false;
            this.gcAwaitingResultFlag.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcAwaitingResultFlag.OptionsColumn.AllowMove = false;
            this.gcAwaitingResultFlag.OptionsColumn.AllowShowHide = false;
            this.gcAwaitingResultFlag.OptionsColumn.AllowSize = false;
            this.gcAwaitingResultFlag.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcAwaitingResultFlag.OptionsColumn.FixedWidth = true;
            this.gcAwaitingResultFlag.OptionsColumn.ReadOnly = true;
            this.gcAwaitingResultFlag.OptionsColumn.ShowInCustomizationForm = false;
            this.gcAwaitingResultFlag.OptionsColumn.TabStop = false;
       
            // 
            // btnSummary
            // 
            this.btnSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSummary.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnSummary.Appearance.Options.UseFont = true;
            this.btnSummary.Location = new System.Drawing.Point(106, -135);
            this.btnSummary.Name = "btnSummary";
            this.btnSummary.Size = new System.Drawing.Size(91, 17);
            this.btnSummary.TabIndex = 10;
            this.btnSummary.Text = "DAILY SUMMARY";
            this.btnSummary.Visible = false;
            this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetAll.Location = new System.Drawing.Point(78, 603);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(75, 23);
            this.btnResetAll.TabIndex = 9;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // btnViewLog
            // 
            this.btnViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewLog.Location = new System.Drawing.Point(0, 577);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(153, 23);
            this.btnViewLog.TabIndex = 8;
            this.btnViewLog.Text = "View Betting Log";
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            this.btnViewLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnViewLog_MouseUp);
            // 
            // btnResetStake
            // 
            this.btnResetStake.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetStake.Location = new System.Drawing.Point(0, 603);
            this.btnResetStake.Name = "btnResetStake";
            this.btnResetStake.Size = new System.Drawing.Size(75, 23);
            this.btnResetStake.TabIndex = 7;
            this.btnResetStake.Text = "Reset Stake";
            this.btnResetStake.Click += new System.EventHandler(this.btnResetStake_Click);
            // 
            // cbSessionAction
            // 
            this.cbSessionAction.EditValue = "STOP";
            this.cbSessionAction.Location = new System.Drawing.Point(45, 65);
            this.cbSessionAction.Name = "cbSessionAction";
            this.cbSessionAction.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbSessionAction.Properties.Appearance.Options.UseBackColor = true;
            this.cbSessionAction.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbSessionAction.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbSessionAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSessionAction.Properties.Items.AddRange(new object[] {
                "STOP",
                "SWITCH"});
            this.cbSessionAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSessionAction.Size = new System.Drawing.Size(65, 20);
            this.cbSessionAction.TabIndex = 31;
            // 
            // labelControl240
            // 
            this.labelControl240.Location = new System.Drawing.Point(8, 68);
            this.labelControl240.Name = "labelControl240";
            this.labelControl240.Size = new System.Drawing.Size(34, 13);
            this.labelControl240.TabIndex = 30;
            this.labelControl240.Text = "Action:";
            // 
            // txtSessionProfitTarget
            // 
            this.txtSessionProfitTarget.EditValue = "0.00";
            this.txtSessionProfitTarget.Location = new System.Drawing.Point(45, 5);
            this.txtSessionProfitTarget.Name = "txtSessionProfitTarget";
            this.txtSessionProfitTarget.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSessionProfitTarget.Properties.Appearance.Options.UseBackColor = true;
            this.txtSessionProfitTarget.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtSessionProfitTarget.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSessionProfitTarget.Size = new System.Drawing.Size(40, 20);
            this.txtSessionProfitTarget.TabIndex = 25;
            this.txtSessionProfitTarget.Validating += new System.ComponentModel.CancelEventHandler(this.txtSessionProfitTarget_Validating);
            // 
            // chkSessionSliding
            // 
            this.chkSessionSliding.EditValue = true;
            this.chkSessionSliding.Location = new System.Drawing.Point(43, 45);
            this.chkSessionSliding.Name = "chkSessionSliding";
            this.chkSessionSliding.Properties.Caption = "Trail";
            this.chkSessionSliding.Size = new System.Drawing.Size(48, 19);
            this.chkSessionSliding.TabIndex = 27;
            // 
            // labSessionStopLoss
            // 
            this.labSessionStopLoss.Appearance.Font = new System.Drawing.Font("Tahoma", 6.5F);
            this.labSessionStopLoss.Appearance.Options.UseFont = true;
            this.labSessionStopLoss.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labSessionStopLoss.Location = new System.Drawing.Point(94, 28);
            this.labSessionStopLoss.Name = "labSessionStopLoss";
            this.labSessionStopLoss.Size = new System.Drawing.Size(44, 13);
            this.labSessionStopLoss.TabIndex = 29;
            this.labSessionStopLoss.Text = "0.00";
            this.labSessionStopLoss.Visible = false;
            // 
            // labelControl239
            // 
            this.labelControl239.Location = new System.Drawing.Point(12, 8);
            this.labelControl239.Name = "labelControl239";
            this.labelControl239.Size = new System.Drawing.Size(30, 13);
            this.labelControl239.TabIndex = 23;
            this.labelControl239.Text = "Profit:";
            // 
            // labSessionProfitTarget
            // 
            this.labSessionProfitTarget.Appearance.Font = new System.Drawing.Font("Tahoma", 6.5F);
            this.labSessionProfitTarget.Appearance.Options.UseFont = true;
            this.labSessionProfitTarget.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labSessionProfitTarget.Location = new System.Drawing.Point(94, 8);
            this.labSessionProfitTarget.Name = "labSessionProfitTarget";
            this.labSessionProfitTarget.Size = new System.Drawing.Size(44, 13);
            this.labSessionProfitTarget.TabIndex = 28;
            this.labSessionProfitTarget.Text = "0.00";
            this.labSessionProfitTarget.Visible = false;
            // 
            // labelControl238
            // 
            this.labelControl238.Location = new System.Drawing.Point(17, 27);
            this.labelControl238.Name = "labelControl238";
            this.labelControl238.Size = new System.Drawing.Size(25, 13);
            this.labelControl238.TabIndex = 24;
            this.labelControl238.Text = "Loss:";
            // 
            // txtSessionStopLoss
            // 
            this.txtSessionStopLoss.EditValue = "0.00";
            this.txtSessionStopLoss.Location = new System.Drawing.Point(45, 24);
            this.txtSessionStopLoss.Name = "txtSessionStopLoss";
            this.txtSessionStopLoss.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSessionStopLoss.Properties.Appearance.Options.UseBackColor = true;
            this.txtSessionStopLoss.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtSessionStopLoss.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSessionStopLoss.Size = new System.Drawing.Size(40, 20);
            this.txtSessionStopLoss.TabIndex = 26;
            this.txtSessionStopLoss.Validating += new System.ComponentModel.CancelEventHandler(this.txtSessionStopLoss_Validating);
            // 
            // gcVirtualBank
            // 
            this.gcVirtualBank.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcVirtualBank.AppearanceCaption.Options.UseFont = true;
            this.gcVirtualBank.Controls.Add(this.labVirtualBank);
            this.gcVirtualBank.Location = new System.Drawing.Point(0, 423);
            this.gcVirtualBank.Name = "gcVirtualBank";
            this.gcVirtualBank.Size = new System.Drawing.Size(153, 48);
            this.gcVirtualBank.TabIndex = 5;
            this.gcVirtualBank.Text = "Virtual Bank";
            // 
            // labVirtualBank
            // 
            this.labVirtualBank.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labVirtualBank.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
            this.labVirtualBank.Appearance.Options.UseFont = true;
            this.labVirtualBank.Appearance.Options.UseTextOptions = true;
            this.labVirtualBank.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labVirtualBank.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labVirtualBank.Location = new System.Drawing.Point(4, 22);
            this.labVirtualBank.Name = "labVirtualBank";
            this.labVirtualBank.Size = new System.Drawing.Size(145, 23);
            this.labVirtualBank.TabIndex = 0;
            this.labVirtualBank.Text = "0.00";
            // 
            // gcNextStake
            // 
            this.gcNextStake.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcNextStake.AppearanceCaption.Options.UseFont = true;
            this.gcNextStake.Controls.Add(this.labNextStake);
            this.gcNextStake.Location = new System.Drawing.Point(0, 371);
            this.gcNextStake.Name = "gcNextStake";
            this.gcNextStake.Size = new System.Drawing.Size(153, 48);
            this.gcNextStake.TabIndex = 4;
            this.gcNextStake.Text = "Next Stake";
            // 
            // labNextStake
            // 
            this.labNextStake.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labNextStake.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
            this.labNextStake.Appearance.Options.UseFont = true;
            this.labNextStake.Appearance.Options.UseTextOptions = true;
            this.labNextStake.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labNextStake.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labNextStake.Location = new System.Drawing.Point(4, 22);
            this.labNextStake.Name = "labNextStake";
            this.labNextStake.Size = new System.Drawing.Size(145, 23);
            this.labNextStake.TabIndex = 0;
            this.labNextStake.Text = "0.00";
            // 
            // picStakingInfo
            // 
            this.picStakingInfo.Image = ((System.Drawing.Image)(resources.GetObject("picStakingInfo.Image")));
            this.picStakingInfo.Location = new System.Drawing.Point(5, 87);
            this.picStakingInfo.Name = "picStakingInfo";
            this.picStakingInfo.Size = new System.Drawing.Size(16, 16);
            this.picStakingInfo.TabIndex = 6;
            this.picStakingInfo.TabStop = false;
            this.ttcGridTips.SetToolTip(this.picStakingInfo, "Recovery staking plans are not enabled. Please enable them via the Settings/Betti" +
        "ng menu");
            // 
            // chkAwaitResult
            // 
            this.chkAwaitResult.Enabled = false;
            this.chkAwaitResult.Location = new System.Drawing.Point(2, 27);
            this.chkAwaitResult.Name = "chkAwaitResult";
            this.chkAwaitResult.Properties.Caption = "Await result";
            this.chkAwaitResult.Size = new System.Drawing.Size(139, 19);
            this.chkAwaitResult.TabIndex = 5;
            // 
            // btnConfigure
            // 
            this.btnConfigure.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnConfigure.Appearance.Options.UseFont = true;
            this.btnConfigure.Location = new System.Drawing.Point(82, 85);
            this.btnConfigure.Name = "btnConfigure";
            this.btnConfigure.Size = new System.Drawing.Size(59, 20);
            this.btnConfigure.TabIndex = 4;
            this.btnConfigure.Text = "Configure...";
            this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
            // 
            // chkCarryLosses
            // 
            this.chkCarryLosses.EditValue = true;
            this.chkCarryLosses.Location = new System.Drawing.Point(2, 63);
            this.chkCarryLosses.Name = "chkCarryLosses";
            this.chkCarryLosses.Properties.Caption = "Carry forward staking";
            this.chkCarryLosses.Size = new System.Drawing.Size(139, 19);
            this.chkCarryLosses.TabIndex = 3;
            // 
            // chkCommission
            // 
            this.chkCommission.EditValue = true;
            this.chkCommission.Location = new System.Drawing.Point(2, 45);
            this.chkCommission.Name = "chkCommission";
            this.chkCommission.Properties.Caption = "Adjust for commission";
            this.chkCommission.Size = new System.Drawing.Size(139, 19);
            this.chkCommission.TabIndex = 2;
            // 
            // cbStakePlan
            // 
            this.cbStakePlan.Location = new System.Drawing.Point(61, 4);
            this.cbStakePlan.Name = "cbStakePlan";
            this.cbStakePlan.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbStakePlan.Properties.Appearance.Options.UseBackColor = true;
            this.cbStakePlan.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbStakePlan.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbStakePlan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbStakePlan.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStakePlan.Size = new System.Drawing.Size(80, 20);
            this.cbStakePlan.TabIndex = 1;
            this.cbStakePlan.SelectedIndexChanged += new System.EventHandler(this.cbStakePlan_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(4, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(54, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Stake Plan:";
            // 
            // gcStatus
            // 
            this.gcStatus.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcStatus.AppearanceCaption.Options.UseFont = true;
            this.gcStatus.Controls.Add(this.cbBetType);
            this.gcStatus.Controls.Add(this.labBetType);
            this.gcStatus.Controls.Add(this.labMode);
            this.gcStatus.Controls.Add(this.cbMode);
            this.gcStatus.Controls.Add(this.labelControl171);
            this.gcStatus.Controls.Add(this.cbStatus);
            this.gcStatus.Location = new System.Drawing.Point(0, 1);
            this.gcStatus.Name = "gcStatus";
            this.gcStatus.Size = new System.Drawing.Size(153, 93);
            this.gcStatus.TabIndex = 0;
            this.gcStatus.Text = "Control";
            // 
            // cbBetType
            // 
            this.cbBetType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.cbBetType.EditValue = "LAY";
            this.cbBetType.Location = new System.Drawing.Point(56, 68);
            this.cbBetType.Name = "cbBetType";
            this.cbBetType.Properties.Appearance.BackColor = System.Drawing.Color.Pink;
            this.cbBetType.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBetType.Properties.Appearance.Options.UseBackColor = true;
            this.cbBetType.Properties.Appearance.Options.UseFont = true;
            this.cbBetType.Properties.Appearance.Options.UseTextOptions = true;
            this.cbBetType.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cbBetType.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.cbBetType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbBetType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBetType.Properties.Items.AddRange(new object[] {
            "BACK",
            "LAY",
            "SYSTEM"});
            this.cbBetType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbBetType.Size = new System.Drawing.Size(92, 20);
            this.cbBetType.TabIndex = 0;
            this.cbBetType.SelectedIndexChanged += new System.EventHandler(this.cbBetType_SelectedIndexChanged);
            // 
            // labBetType
            // 
            this.labBetType.Location = new System.Drawing.Point(6, 71);
            this.labBetType.Name = "labBetType";
            this.labBetType.Size = new System.Drawing.Size(47, 13);
            this.labBetType.TabIndex = 3;
            this.labBetType.Text = "Bet Type:";
            // 
            // labMode
            // 
            this.labMode.Location = new System.Drawing.Point(6, 49);
            this.labMode.Name = "labMode";
            this.labMode.Size = new System.Drawing.Size(30, 13);
            this.labMode.TabIndex = 2;
            this.labMode.Text = "Mode:";
            // 
            // cbMode
            // 
            this.cbMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.cbMode.EditValue = "TEST";
            this.cbMode.Location = new System.Drawing.Point(56, 46);
            this.cbMode.Name = "cbMode";
            this.cbMode.Properties.Appearance.BackColor = System.Drawing.Color.Gold;
            this.cbMode.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMode.Properties.Appearance.Options.UseBackColor = true;
            this.cbMode.Properties.Appearance.Options.UseFont = true;
            this.cbMode.Properties.Appearance.Options.UseTextOptions = true;
            this.cbMode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cbMode.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.cbMode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMode.Properties.Items.AddRange(new object[] {
            "TEST",
            "LIVE"});
            this.cbMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMode.Size = new System.Drawing.Size(92, 20);
            this.cbMode.TabIndex = 0;
            this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectedIndexChanged);
            // 
            // labelControl171
            // 
            this.labelControl171.Location = new System.Drawing.Point(6, 27);
            this.labelControl171.Name = "labelControl171";
            this.labelControl171.Size = new System.Drawing.Size(35, 13);
            this.labelControl171.TabIndex = 1;
            this.labelControl171.Text = "Status:";
            // 
            // cbStatus
            // 
            this.cbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.cbStatus.EditValue = "INACTIVE";
            this.cbStatus.Location = new System.Drawing.Point(56, 24);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbStatus.Properties.Appearance.Options.UseFont = true;
            this.cbStatus.Properties.Appearance.Options.UseTextOptions = true;
            this.cbStatus.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cbStatus.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.cbStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbStatus.Properties.Items.AddRange(new object[] {
            "ACTIVE",
            "INACTIVE",
            "STOPPED"});
            this.cbStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStatus.Size = new System.Drawing.Size(92, 20);
            this.cbStatus.TabIndex = 0;
            this.cbStatus.SelectedIndexChanged += new System.EventHandler(this.cbStatus_SelectedIndexChanged);

            // 
            // panRaceInfo
            // 
            this.panRaceInfo.Appearance.BackColor = System.Drawing.Color.White;
            this.panRaceInfo.Appearance.Options.UseBackColor = true;
            this.panRaceInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panRaceInfo.Controls.Add(this.splitCriteria);
            this.panRaceInfo.Controls.Add(this.panRaceTitle);
            this.panRaceInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panRaceInfo.Location = new System.Drawing.Point(0, 272);
            this.panRaceInfo.Name = "panRaceInfo";
            this.panRaceInfo.Size = new System.Drawing.Size(868, 358);
            this.panRaceInfo.TabIndex = 1;
            // 
            // splitCriteria
            // 
            this.splitCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCriteria.Location = new System.Drawing.Point(0, 27);
            this.splitCriteria.Name = "splitCriteria";
            // 
            // splitCriteria.Panel1
            // 
            this.splitCriteria.Panel1.Controls.Add(labRunnerGridActivation);
            this.splitCriteria.Panel1.Controls.Add(this.gcRunners);
            this.splitCriteria.Panel1.Text = "Panel1";
            // 
            // splitCriteria.Panel2
            // 
            this.splitCriteria.Panel2.Controls.Add(this.gcBettingCriteria);
            this.splitCriteria.Panel2.Text = "Panel2";
            this.splitCriteria.Size = new System.Drawing.Size(868, 331);
            this.splitCriteria.SplitterPosition = 230;
            this.splitCriteria.TabIndex = 3;
            this.splitCriteria.Text = "splitContainerControl1";

            this.splitCriteria.Click += new System.EventHandler(this.splitCriteria_Click);
            // 
            // labRunnerGridActivation
            // 
            this.labRunnerGridActivation.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labRunnerGridActivation.Appearance.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.labRunnerGridActivation.Appearance.Options.UseFont = true;
            this.labRunnerGridActivation.Appearance.Options.UseForeColor = true;
            this.labRunnerGridActivation.Appearance.Options.UseTextOptions = true;
            this.labRunnerGridActivation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labRunnerGridActivation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labRunnerGridActivation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labRunnerGridActivation.Location = new System.Drawing.Point(12, 79);
            this.labRunnerGridActivation.Name = "labRunnerGridActivation";
            this.labRunnerGridActivation.Size = new System.Drawing.Size(206, 58);
            this.labRunnerGridActivation.TabIndex = 1;
            this.labRunnerGridActivation.Text = "Initialising...";
            // 
            // gcRunners
            // 
            this.gcRunners.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                             | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcRunners.Controls.Add(this.chkAuto);
            this.gcRunners.Controls.Add(this.btnExport);
            this.gcRunners.Controls.Add(this.btnImport);
            this.gcRunners.Controls.Add(this.grdRunners);
            this.gcRunners.Location = new System.Drawing.Point(2, 1);
            this.gcRunners.Name = "gcRunners";
            this.gcRunners.Size = new System.Drawing.Size(222, 323);
            this.gcRunners.TabIndex = 0;
            this.gcRunners.Text = "Today's Runners";

            this.gcRunners.DoubleClick += new System.EventHandler(this.gcRunners_DoubleClick);
            // 
            // chkAuto
            // 
            this.chkAuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAuto.Location = new System.Drawing.Point(91, 297);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Properties.Caption = "Auto";
            this.chkAuto.Size = new System.Drawing.Size(44, 19);
            this.chkAuto.TabIndex = 8;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.Location = new System.Drawing.Point(137, 295);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(85, 23);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Save Selections";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImport.Location = new System.Drawing.Point(4, 295);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(85, 23);
            this.btnImport.TabIndex = 6;
            this.btnImport.Text = "Load Selections";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // grdRunners
            // 
            this.grdRunners.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                             | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRunners.Location = new System.Drawing.Point(4, 23);
            this.grdRunners.MainView = this.gvRunners;
            this.grdRunners.Name = "grdRunners";
            this.grdRunners.Size = new System.Drawing.Size(214, 267);
            this.grdRunners.TabIndex = 0;
            this.grdRunners.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                          this.gvRunners});
            // 
            // gvRunners
            // 

            this.gvRunners.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcRunnerIncluded,
            this.gcRunnerName,
            this.gcFCOdds,
            this.gcMustRun,
            this.gcReserve,
            this.gcStakeOverride,
            this.gcLiability,
            this.gcBSPLiability,
            this.gcBSPLimit,
            this.gcUnits,
            this.gcMinRunners,
            this.gcMaxRunners,
            this.gcMinOdds,
            this.gcMaxOdds,
            this.gcLiveOdds,
            this.gcUseOdds,
            this.gcExactOdds,
            this.gcReverse,
            this.gcRatingValue,
            this.gcRatingRank,
            this.gcRank,
            this.gcMinWinOdds,
            this.gcMaxWinOdds,
            this.gcMinPlaceOdds,
            this.gcMaxPlaceOdds,
            this.gcCondSelection,
            this.gcSubstitute,
            this.gcUserFC,
            this.gcNonRunner,
            this.gcFCIndex,
            this.gcReferenceOdds});
            gridFormatRule1.ApplyToRow = true;
            gridFormatRule1.Column = this.gcNonRunner;
            gridFormatRule1.Name = "Format0";
            formatConditionRuleValue1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            formatConditionRuleValue1.Appearance.ForeColor = System.Drawing.Color.Silver;
            formatConditionRuleValue1.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue1.Appearance.Options.UseForeColor = true;
            formatConditionRuleValue1.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue1.Value1 = true;
            gridFormatRule1.Rule = formatConditionRuleValue1;
            gridFormatRule2.ApplyToRow = true;
            gridFormatRule2.Column = this.gcRunnerIncluded;
            gridFormatRule2.Name = "Format1";
            formatConditionRuleValue2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            formatConditionRuleValue2.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue2.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue2.Value1 = true;
            gridFormatRule2.Rule = formatConditionRuleValue2;
            this.gvRunners.FormatRules.Add(gridFormatRule1);
            this.gvRunners.FormatRules.Add(gridFormatRule2);
            this.gvRunners.GridControl = this.grdRunners;
            this.gvRunners.Name = "gvRunners";
            this.gvRunners.OptionsCustomization.AllowColumnMoving = false;
            this.gvRunners.OptionsCustomization.AllowFilter = false;
            this.gvRunners.OptionsCustomization.AllowGroup = false;
            this.gvRunners.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvRunners.OptionsDetail.AllowZoomDetail = false;
            this.gvRunners.OptionsDetail.EnableMasterViewMode = false;
            this.gvRunners.OptionsDetail.ShowDetailTabs = false;
            this.gvRunners.OptionsDetail.SmartDetailExpand = false;
            this.gvRunners.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gvRunners.OptionsFilter.AllowFilterEditor = false;
            this.gvRunners.OptionsFilter.AllowMRUFilterList = false;
            this.gvRunners.OptionsMenu.EnableColumnMenu = false;
            this.gvRunners.OptionsMenu.EnableFooterMenu = false;
            this.gvRunners.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvRunners.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvRunners.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvRunners.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvRunners.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gvRunners.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gvRunners.OptionsSelection.UseIndicatorForSelection = false;
            this.gvRunners.OptionsView.ColumnAutoWidth = false;
            this.gvRunners.OptionsView.ShowDetailButtons = false;
            this.gvRunners.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvRunners.OptionsView.ShowGroupPanel = false;
            this.gvRunners.OptionsView.ShowIndicator = false;
            this.gvRunners.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvRunners_CellValueChanging);
            this.gvRunners.Click += new System.EventHandler(this.gvRunners_Click);
          
            // 
            // gcRunnerName
            // 
            this.gcRunnerName.Caption = "Name";
            this.gcRunnerName.FieldName = "DisplayName";
            this.gcRunnerName.Fixed = ((DevExpress.XtraGrid.Columns.FixedStyle)((DevExpress.XtraGrid.Columns.FixedStyle.Left)));
            this.gcRunnerName.Name = "gcRunnerName";
            this.gcRunnerName.OptionsColumn.AllowEdit = false;
            this.gcRunnerName.OptionsColumn.AllowFocus = false;
            this.gcRunnerName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcRunnerName.OptionsColumn.AllowIncrementalSearch = false;
            this.gcRunnerName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcRunnerName.OptionsColumn.AllowMove = false;
            this.gcRunnerName.OptionsColumn.AllowShowHide = false;
            this.gcRunnerName.OptionsColumn.AllowSize = false;
            this.gcRunnerName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcRunnerName.OptionsColumn.FixedWidth = true;
            this.gcRunnerName.OptionsColumn.ReadOnly = true;
            this.gcRunnerName.OptionsColumn.ShowInCustomizationForm = false;
            this.gcRunnerName.OptionsColumn.TabStop = false;
            this.gcRunnerName.Width = 120;
            // 
            // gcFCOdds
            // 
            this.gcFCOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcFCOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gcFCOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcFCOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gcFCOdds.Caption = "FC";
            this.gcFCOdds.DisplayFormat.FormatString = "F2";
            this.gcFCOdds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcFCOdds.FieldName = "FCOdds";
            this.gcFCOdds.Name = "gcFCOdds";
            this.gcFCOdds.OptionsColumn.AllowEdit = false;
            this.gcFCOdds.OptionsColumn.AllowFocus = false;
            this.gcFCOdds.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcFCOdds.OptionsColumn.AllowIncrementalSearch = false;
            this.gcFCOdds.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcFCOdds.OptionsColumn.AllowMove = false;
            this.gcFCOdds.OptionsColumn.AllowShowHide = false;
            this.gcFCOdds.OptionsColumn.AllowSize = false;
            this.gcFCOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcFCOdds.OptionsColumn.FixedWidth = true;
            this.gcFCOdds.OptionsColumn.ReadOnly = true;
            this.gcFCOdds.OptionsColumn.ShowInCustomizationForm = false;
            this.gcFCOdds.OptionsColumn.TabStop = false;
            this.gcFCOdds.Width = 40;
         
            // 
            // gcMustRun
            // 
            this.gcMustRun.AppearanceCell.Options.UseTextOptions = true;
            this.gcMustRun.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcMustRun.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMustRun.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcMustRun.Caption = "MR";
            this.gcMustRun.FieldName = "MustRun";
            this.gcMustRun.Name = "gcMustRun";
            this.gcMustRun.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcMustRun.OptionsColumn.AllowIncrementalSearch = false;
            this.gcMustRun.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcMustRun.OptionsColumn.AllowMove = false;
            this.gcMustRun.OptionsColumn.AllowShowHide = false;
            this.gcMustRun.OptionsColumn.AllowSize = false;
            this.gcMustRun.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMustRun.OptionsColumn.FixedWidth = true;
            this.gcMustRun.OptionsColumn.ShowInCustomizationForm = false;
            this.gcMustRun.Width = 30;
            // 
            // gcReserve
            // 
            this.gcReserve.AppearanceCell.Options.UseTextOptions = true;
            this.gcReserve.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcReserve.AppearanceHeader.Options.UseTextOptions = true;
            this.gcReserve.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcReserve.Caption = "Rsv";
            this.gcReserve.FieldName = "Reserve";
            this.gcReserve.Name = "gcReserve";
            this.gcReserve.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcReserve.OptionsColumn.AllowIncrementalSearch = false;
            this.gcReserve.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcReserve.OptionsColumn.AllowMove = false;
            this.gcReserve.OptionsColumn.AllowShowHide = false;
            this.gcReserve.OptionsColumn.AllowSize = false;
            this.gcReserve.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcReserve.OptionsColumn.FixedWidth = true;
            this.gcReserve.OptionsColumn.ShowInCustomizationForm = false;
            this.gcReserve.Width = 30;
            // 
            // gcStakeOverride
            // 
            this.gcStakeOverride.AppearanceCell.Options.UseTextOptions = true;
            this.gcStakeOverride.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcStakeOverride.AppearanceHeader.Options.UseTextOptions = true;
            this.gcStakeOverride.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcStakeOverride.Caption = "Stake";
            this.gcStakeOverride.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcStakeOverride.FieldName = "Stake";
            this.gcStakeOverride.Name = "gcStakeOverride";
            this.gcStakeOverride.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcStakeOverride.OptionsColumn.AllowIncrementalSearch = false;
            this.gcStakeOverride.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcStakeOverride.OptionsColumn.AllowMove = false;
            this.gcStakeOverride.OptionsColumn.AllowShowHide = false;
            this.gcStakeOverride.OptionsColumn.AllowSize = false;
            this.gcStakeOverride.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcStakeOverride.OptionsColumn.FixedWidth = true;
            this.gcStakeOverride.OptionsColumn.ShowInCustomizationForm = false;
            this.gcStakeOverride.Width = 40;
            // 
            // gcLiability
            // 
            this.gcLiability.AppearanceCell.Options.UseTextOptions = true;
            this.gcLiability.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcLiability.AppearanceHeader.Options.UseTextOptions = true;
            this.gcLiability.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcLiability.Caption = "Liability";
            this.gcLiability.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcLiability.FieldName = "Liability";
            this.gcLiability.Name = "gcLiability";
            this.gcLiability.OptionsColumn.AllowIncrementalSearch = false;
            this.gcLiability.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcLiability.OptionsColumn.AllowMove = false;
            this.gcLiability.OptionsColumn.AllowShowHide = false;
            this.gcLiability.OptionsColumn.AllowSize = false;
            this.gcLiability.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcLiability.OptionsColumn.FixedWidth = true;
            this.gcLiability.OptionsColumn.ShowInCustomizationForm = false;
            this.gcLiability.Width = 50;
            // 
            // gcBSPLiability
            // 
            this.gcBSPLiability.AppearanceCell.Options.UseTextOptions = true;
            this.gcBSPLiability.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcBSPLiability.AppearanceHeader.Options.UseTextOptions = true;
            this.gcBSPLiability.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcBSPLiability.Caption = "BSPLiab";
            this.gcBSPLiability.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcBSPLiability.FieldName = "BSPLiability";
            this.gcBSPLiability.Name = "gcBSPLiability";
            this.gcBSPLiability.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcBSPLiability.OptionsColumn.AllowIncrementalSearch = false;
            this.gcBSPLiability.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcBSPLiability.OptionsColumn.AllowMove = false;
            this.gcBSPLiability.OptionsColumn.AllowShowHide = false;
            this.gcBSPLiability.OptionsColumn.AllowSize = false;
            this.gcBSPLiability.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcBSPLiability.OptionsColumn.FixedWidth = true;
            this.gcBSPLiability.OptionsColumn.ShowInCustomizationForm = false;
            this.gcBSPLiability.Width = 60;
            // 
            // gcBSPLimit
            // 
            this.gcBSPLimit.AppearanceCell.Options.UseTextOptions = true;
            this.gcBSPLimit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcBSPLimit.AppearanceHeader.Options.UseTextOptions = true;
            this.gcBSPLimit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcBSPLimit.Caption = "BSPLimit";
            this.gcBSPLimit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcBSPLimit.FieldName = "BSPOddsLimit";
            this.gcBSPLimit.Name = "gcBSPLimit";
            this.gcBSPLimit.OptionsColumn.AllowIncrementalSearch = false;
            this.gcBSPLimit.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcBSPLimit.OptionsColumn.AllowMove = false;
            this.gcBSPLimit.OptionsColumn.AllowShowHide = false;
            this.gcBSPLimit.OptionsColumn.AllowSize = false;
            this.gcBSPLimit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcBSPLimit.OptionsColumn.FixedWidth = true;
            this.gcBSPLimit.OptionsColumn.ShowInCustomizationForm = false;
            this.gcBSPLimit.Width = 60;
            // 
            // gcUnits
            // 
            this.gcUnits.AppearanceCell.Options.UseTextOptions = true;
            this.gcUnits.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcUnits.AppearanceHeader.Options.UseTextOptions = true;
            this.gcUnits.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcUnits.Caption = "Units";
            this.gcUnits.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcUnits.FieldName = "Units";
            this.gcUnits.Name = "gcUnits";
            this.gcUnits.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcUnits.OptionsColumn.AllowIncrementalSearch = false;
            this.gcUnits.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcUnits.OptionsColumn.AllowMove = false;
            this.gcUnits.OptionsColumn.AllowShowHide = false;
            this.gcUnits.OptionsColumn.AllowSize = false;
            this.gcUnits.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcUnits.OptionsColumn.FixedWidth = true;
            this.gcUnits.OptionsColumn.ShowInCustomizationForm = false;
            this.gcUnits.Width = 40;
            // 
            // gcMinRunners
            // 
            this.gcMinRunners.AppearanceCell.Options.UseTextOptions = true;
            this.gcMinRunners.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMinRunners.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMinRunners.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMinRunners.Caption = "MinR";
            this.gcMinRunners.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcMinRunners.FieldName = "MinRunners";
            this.gcMinRunners.Name = "gcMinRunners";
            this.gcMinRunners.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcMinRunners.OptionsColumn.AllowIncrementalSearch = false;
            this.gcMinRunners.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcMinRunners.OptionsColumn.AllowMove = false;
            this.gcMinRunners.OptionsColumn.AllowShowHide = false;
            this.gcMinRunners.OptionsColumn.AllowSize = false;
            this.gcMinRunners.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMinRunners.OptionsColumn.FixedWidth = true;
            this.gcMinRunners.OptionsColumn.ShowInCustomizationForm = false;
            this.gcMinRunners.Width = 40;
            // 
            // gcMaxRunners
            // 
            this.gcMaxRunners.AppearanceCell.Options.UseTextOptions = true;
            this.gcMaxRunners.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMaxRunners.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMaxRunners.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMaxRunners.Caption = "MaxR";
            this.gcMaxRunners.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcMaxRunners.FieldName = "MaxRunners";
            this.gcMaxRunners.Name = "gcMaxRunners";
            this.gcMaxRunners.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcMaxRunners.OptionsColumn.AllowIncrementalSearch = false;
            this.gcMaxRunners.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcMaxRunners.OptionsColumn.AllowMove = false;
            this.gcMaxRunners.OptionsColumn.AllowShowHide = false;
            this.gcMaxRunners.OptionsColumn.AllowSize = false;
            this.gcMaxRunners.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMaxRunners.OptionsColumn.FixedWidth = true;
            this.gcMaxRunners.OptionsColumn.ShowInCustomizationForm = false;
            this.gcMaxRunners.Width = 40;
            // 
            // gcMinOdds
            // 
            this.gcMinOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcMinOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMinOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMinOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMinOdds.Caption = "MinO";
            this.gcMinOdds.FieldName = "MinOddsStr";
            this.gcMinOdds.Name = "gcMinOdds";
            this.gcMinOdds.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcMinOdds.OptionsColumn.AllowIncrementalSearch = false;
            this.gcMinOdds.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcMinOdds.OptionsColumn.AllowMove = false;
        }
        #endregion
    }
}
