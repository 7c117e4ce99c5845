using System;
using System.Drawing;
using System.Windows.Forms;
using MIVEFEN.Data;
using System.Drawing.Drawing2D;
using MIVEFEN.Utils;

namespace MaxDistance {
  public partial class MaxDistanceConfig : Form {
    public string PluginParams;
    public string TabName;
    public int DistToFavUnits;
    public int DistToPrevUnits;
    public int DistToNextUnits;
    public int DistToSpecificUnits;
    public int SpecificRank;
    public string DistToFav = string.Empty;
    public string DistToPrev = string.Empty;
    public string DistToNext = string.Empty;
    public string DistToSpecific = string.Empty;

    public MaxDistanceConfig() {
      this.InitializeComponent();      
    }

    private void MaxDistanceConfig_Load(object sender, EventArgs e) {
      this.LoadConfig();
    }

    private void btnSave_Click(object sender, EventArgs e) {
      this.DistToFav = this.txtDistToFav.Text;
      this.DistToPrev = this.txtDistToPrev.Text;
      this.DistToNext = this.txtDistToNext.Text;
      this.DistToSpecific = this.txtDistToSpecific.Text;
      this.DistToFavUnits = this.cbDistToFavUnits.SelectedIndex;
      this.DistToPrevUnits = this.cbDistToPrevUnits.SelectedIndex;
      this.DistToNextUnits = this.cbDistToNextUnits.SelectedIndex;
      this.DistToSpecificUnits = this.cbDistToSpecificUnits.SelectedIndex;
      this.SpecificRank = this.cbSpecificRank.FindStringExact(this.cbSpecificRank.Text.Trim()) + 1;
    }

    private void LoadConfig() {
      string trkData = Utils.EDCode(this.PluginParams, false);
      string[] arrTrkData = trkData.Split('|');

      if (arrTrkData.Length == 9) {
        this.DistToFav = arrTrkData[0].Trim();
        this.DistToPrev = arrTrkData[1].Trim();
        this.DistToNext = arrTrkData[2].Trim();
        this.DistToSpecific = arrTrkData[3].Trim();
        try {
          this.DistToFavUnits = Convert.ToInt32(arrTrkData[4].Trim());
        }
        catch {
          this.DistToFavUnits = 0;
        }
        try {
          this.DistToPrevUnits = Convert.ToInt32(arrTrkData[5].Trim());
        }
        catch {
          this.DistToPrevUnits = 0;
        }
        try {
          this.DistToNextUnits = Convert.ToInt32(arrTrkData[6].Trim());
        }
        catch {
          this.DistToNextUnits = 0;
        }
        try {
          this.DistToSpecificUnits = Convert.ToInt32(arrTrkData[7].Trim());
        }
        catch {
          this.DistToSpecificUnits = 0;
        }
        this.SpecificRank = Convert.ToInt32(arrTrkData[8].Trim());
      }
      this.txtDistToFav.Text = this.DistToFav;
      this.txtDistToPrev.Text = this.DistToPrev;
      this.txtDistToNext.Text = this.DistToNext;
      this.txtDistToSpecific.Text = this.DistToSpecific;
      this.cbDistToFavUnits.SelectedIndex = this.DistToFavUnits;
      this.cbDistToPrevUnits.SelectedIndex = this.DistToPrevUnits;
      this.cbDistToNextUnits.SelectedIndex = this.DistToNextUnits;
      this.cbDistToSpecificUnits.SelectedIndex = this.DistToSpecificUnits;
      this.cbSpecificRank.SelectedIndex = this.SpecificRank - 1;
    }

    private void txtDistToFav_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double value;
        if (this.cbDistToFavUnits.SelectedIndex == 0) {
          value = Convert.ToDouble(this.txtDistToFav.Text);
          value = Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }
        else {
          int valueInt = Convert.ToInt32(this.txtDistToFav.Text);
          value = valueInt;
        }
        if (value < 0) {
          this.txtDistToFav.ForeColor = Color.Red;
          e.Cancel = true;
        }
        else {
          if (this.cbDistToFavUnits.SelectedIndex == 0) {
            this.txtDistToFav.Text = value.ToString("F2");
          }
          else {
            this.txtDistToFav.Text = value.ToString("0");
          }
          this.txtDistToFav.ForeColor = Color.Black;
          e.Cancel = false;
        }
      }
      catch {
        this.txtDistToFav.ForeColor = Color.Red;
        e.Cancel = true;
      }
    }

    private void txtDistToPrev_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double value;
        if (this.cbDistToPrevUnits.SelectedIndex == 0) {
          value = Convert.ToDouble(this.txtDistToPrev.Text);
          value = Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }
        else {
          int valueInt = Convert.ToInt32(this.txtDistToPrev.Text);
          value = valueInt;
        }
        if (value < 0) {
          this.txtDistToPrev.ForeColor = Color.Red;
          e.Cancel = true;
        }
        else {
          if (this.cbDistToPrevUnits.SelectedIndex == 0) {
            this.txtDistToPrev.Text = value.ToString("F2");
          }
          else {
            this.txtDistToPrev.Text = value.ToString("0");
          }
          this.txtDistToPrev.ForeColor = Color.Black;
          e.Cancel = false;
        }
      }
      catch {
        this.txtDistToPrev.ForeColor = Color.Red;
        e.Cancel = true;
      }
    }

    private void txtDistToNext_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double value;
        if (this.cbDistToNextUnits.SelectedIndex == 0) {
          value = Convert.ToDouble(this.txtDistToNext.Text);
          value = Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }
        else {
          int valueInt = Convert.ToInt32(this.txtDistToNext.Text);
          value = valueInt;
        }
        if (value < 0) {
          this.txtDistToNext.ForeColor = Color.Red;
          e.Cancel = true;
        }
        else {
          if (this.cbDistToNextUnits.SelectedIndex == 0) {
            this.txtDistToNext.Text = value.ToString("F2");
          }
          else {
            this.txtDistToNext.Text = value.ToString("0");
          }
          this.txtDistToNext.ForeColor = Color.Black;
          e.Cancel = false;
        }
      }
      catch {
        this.txtDistToNext.ForeColor = Color.Red;
        e.Cancel = true;
      }
    }

    private void txtDistToSpecific_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      try {
        double value;
        if (this.cbDistToSpecificUnits.SelectedIndex == 0) {
          value = Convert.ToDouble(this.txtDistToSpecific.Text);
          value = Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }
        else {
          int valueInt = Convert.ToInt32(this.txtDistToSpecific.Text);
          value = valueInt;
        }
        if (value < 0) {
          this.txtDistToSpecific.ForeColor = Color.Red;
          e.Cancel = true;
        }
        else {
          if (this.cbDistToSpecificUnits.SelectedIndex == 0) {
            this.txtDistToSpecific.Text = value.ToString("F2");
          }
          else {
            this.txtDistToSpecific.Text = value.ToString("0");
          }
          this.txtDistToSpecific.ForeColor = Color.Black;
          e.Cancel = false;
        }
      }
      catch {
        this.txtDistToSpecific.ForeColor = Color.Red;
        e.Cancel = true;
      }
    }
  }
}
