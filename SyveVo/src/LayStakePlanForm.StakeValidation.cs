namespace SyveVo
{
    using System;

    public partial class LayStakePlanForm : DevExpress.XtraEditors.XtraForm
    {
        // event handler: txtLabouchereStake_Validating
        private void txtLabouchereStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtLabouchereStake.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtLabouchereStake.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtLabouchereStake.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtLabouchereStake.Text = dblValue.ToString("F2");
                        txtLabouchereStake.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtLabouchereStake.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtLabouchereStake.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtLabouchereMaxUnits_Validating
        private void txtLabouchereMaxUnits_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtLabouchereMaxUnits.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtLabouchereMaxUnits.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue < 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtLabouchereMaxUnits.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Max units must be at least zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtLabouchereMaxUnits.Text = dblValue.ToString("F2");
                        txtLabouchereMaxUnits.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtLabouchereMaxUnits.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Max units must be at least zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtLabouchereMaxUnits.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Max units contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtLabouchereSeq_Validating
        private void txtLabouchereSeq_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtLabouchereSeq.Text.Trim() != string.Empty)
            {
                string[] strArray = txtLabouchereSeq.Text.Trim().Split(char.Parse("|"));
                if (strArray.Length > 30)
                {
                    // invalid
                    ErrorSound.Play();
                    txtLabouchereSeq.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Sequence can contain 30 elements max";
                    slStatus.Visible = true;
                    e.Cancel = true;
                    return;
                }
                try
                {
                    for (int i = 0; i <= strArray.Length - 1; i++)
                    {
                        System.Convert.ToInt32(strArray[i]);
                    }
                    // valid
                    txtLabouchereSeq.ForeColor = System.Drawing.Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtLabouchereSeq.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Invalid sequence entered";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtLabouchereSeq.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Invalid sequence entered";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtKellyEdgePct_Validating
        private void txtKellyEdgePct_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtKellyEdgePct.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtKellyEdgePct.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtKellyEdgePct.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Percentage must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else if (dblValue > 100.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtKellyEdgePct.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Percentage must be 100 or less";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtKellyEdgePct.Text = dblValue.ToString("F2");
                        txtKellyEdgePct.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtKellyEdgePct.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtKellyEdgePct.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Percentage contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtMixedStake_Validating
        private void txtMixedStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtMixedStake.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtMixedStake.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtMixedStake.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtMixedStake.Text = dblValue.ToString("F2");
                        txtMixedStake.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtMixedStake.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtMixedStake.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtMixedCutoff_Validating
        private void txtMixedCutoff_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtMixedCutoff.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtMixedCutoff.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue < 1.01 || dblValue > 1000)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtMixedCutoff.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Cutoff must be between 1.01 and 1000";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtMixedCutoff.Text = dblValue.ToString("F2");
                        txtMixedCutoff.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtMixedCutoff.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Cutoff must be between 1.01 and 1000";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtMixedCutoff.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Cutoff contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtMixedLiability_Validating
        private void txtMixedLiability_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtMixedLiability.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtMixedLiability.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtMixedLiability.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Liability must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtMixedLiability.Text = dblValue.ToString("F2");
                        txtMixedLiability.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtMixedLiability.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Liability must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtMixedLiability.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Liability contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: cbPctRecoveryStakeType_SelectedIndexChanged
        private void cbPctRecoveryStakeType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (cbPctRecoveryStakeType.SelectedIndex != 1)
            {
                chkPctRecoveryRatchet.Checked = false;
                chkPctRecoveryRatchet.Enabled = false;
            }
            else
            {
                chkPctRecoveryRatchet.Enabled = true;
            }
        }

        // event handler: txtHiProStake_Validating
        private void txtHiProStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtHiProStake.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtHiProStake.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtHiProStake.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtHiProStake.Text = dblValue.ToString("F2");
                        txtHiProStake.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtHiProStake.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtHiProStake.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // function: GetSeqLength
        private int GetSeqLength(string strValue)
        {
            string[] strArray = strValue.Split(char.Parse("|"));
            return strArray.Length;
        }

        // function: GetBandedPct
        private double[] GetBandedPct()
        {
            double[] dblArray = {Convert.ToDouble(txtBandedPct1.Text), Convert.ToDouble(txtBandedPct2.Text), Convert.ToDouble(txtBandedPct3.Text), Convert.ToDouble(txtBandedPct4.Text), Convert.ToDouble(txtBandedPct5.Text),
                                 Convert.ToDouble(txtBandedPct6.Text), Convert.ToDouble(txtBandedPct7.Text), Convert.ToDouble(txtBandedPct8.Text), Convert.ToDouble(txtBandedPct9.Text), Convert.ToDouble(txtBandedPct10.Text)};
            return dblArray;
        }

        // function: GetBandedOdds
        private double[] GetBandedOdds()
        {
            double[] dblArray = {Convert.ToDouble(txtBandedOdds1.Text), Convert.ToDouble(txtBandedOdds2.Text), Convert.ToDouble(txtBandedOdds3.Text), Convert.ToDouble(txtBandedOdds4.Text), Convert.ToDouble(txtBandedOdds5.Text),
                                 Convert.ToDouble(txtBandedOdds6.Text), Convert.ToDouble(txtBandedOdds7.Text), Convert.ToDouble(txtBandedOdds8.Text), Convert.ToDouble(txtBandedOdds9.Text)};
            return dblArray;
        }

        // event handler: txtRollingStake_Validating
        private void txtRollingStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtRollingStake.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    var dblValue = System.Convert.ToDouble(txtRollingStake.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtRollingStake.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtRollingStake.Text = dblValue.ToString("F2");
                        txtRollingStake.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtRollingStake.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtRollingStake.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtRollingMaxStake_Validating
        private void txtRollingMaxStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtRollingMaxStake.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtRollingMaxStake.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue < 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtRollingMaxStake.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Stake must be greater than or equal to zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtRollingMaxStake.Text = dblValue.ToString("F2");
                        txtRollingMaxStake.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtRollingMaxStake.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Stake must be greater than or equal to zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtRollingMaxStake.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtTargetCycle_Validating
        private void txtTargetCycle_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtTargetCycle.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtTargetCycle.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtTargetCycle.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Percentage must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else if (dblValue > 100.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtTargetCycle.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Percentage must be 100 or less";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtTargetCycle.Text = dblValue.ToString("F2");
                        txtTargetCycle.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtTargetCycle.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtTargetCycle.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Percentage contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtTargetInitial_Validating
        private void txtTargetInitial_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtTargetInitial.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtTargetInitial.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtTargetInitial.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Percentage must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else if (dblValue > 100.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtTargetInitial.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Percentage must be 100 or less";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtTargetInitial.Text = dblValue.ToString("F2");
                        txtTargetInitial.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtTargetInitial.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtTargetInitial.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Percentage contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtSingleStrikeStake_Validating
        private void txtSingleStrikeStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtSingleStrikeStake.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtSingleStrikeStake.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtSingleStrikeStake.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtSingleStrikeStake.Text = dblValue.ToString("F2");
                        txtSingleStrikeStake.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtSingleStrikeStake.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtSingleStrikeStake.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtSingleStrikeMultiplier_Validating
        private void txtSingleStrikeMultiplier_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtSingleStrikeMultiplier.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtSingleStrikeMultiplier.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 1.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtSingleStrikeMultiplier.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Multiplier must be greater than 1.0";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtSingleStrikeMultiplier.Text = dblValue.ToString("F2");
                        txtSingleStrikeMultiplier.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtSingleStrikeMultiplier.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Multiplier must be greater than 1.0";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtSingleStrikeMultiplier.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Multiplier contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtSingleStrikeStrikeRate_Validating
        private void txtSingleStrikeStrikeRate_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtSingleStrikeStrikeRate.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtSingleStrikeStrikeRate.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtSingleStrikeStrikeRate.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Strike rate must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtSingleStrikeStrikeRate.Text = dblValue.ToString("F2");
                        txtSingleStrikeStrikeRate.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtSingleStrikeStrikeRate.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Strike rate must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtSingleStrikeStrikeRate.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Strike rate contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtOnePointStake_Validating
        private void txtOnePointStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtOnePointStake.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtOnePointStake.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtOnePointStake.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtOnePointStake.Text = dblValue.ToString("F2");
                        txtOnePointStake.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtOnePointStake.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtOnePointStake.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        // event handler: txtRecoveryXYZStake_Validating
        private void txtRecoveryXYZStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtRecoveryXYZStake.Text.Contains(GlobalModule.ThousandsSeparator))
            {
                try
                {
                    double dblValue = System.Convert.ToDouble(txtRecoveryXYZStake.Text);
                    dblValue = System.Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
                    if (dblValue <= 0.00)
                    {
                        // invalid
                        ErrorSound.Play();
                        txtRecoveryXYZStake.ForeColor = System.Drawing.Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // valid
                        txtRecoveryXYZStake.Text = dblValue.ToString("F2");
                        txtRecoveryXYZStake.ForeColor = System.Drawing.Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch
                {
                    // invalid
                    ErrorSound.Play();
                    txtRecoveryXYZStake.ForeColor = System.Drawing.Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // invalid
                ErrorSound.Play();
                txtRecoveryXYZStake.ForeColor = System.Drawing.Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }
    }
}
