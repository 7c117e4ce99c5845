using System.Windows.Forms;
using MIVEFEN.Data;

namespace LayTrader
{
    public class LayTraderConfig : Form
    {
        public string TabName;
        public string PluginParams;

        private System.ComponentModel.IContainer components = null;

        public LayTraderConfig()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LayTraderConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Name = "LF3Config";
            this.Text = "LF3Config";
            this.ResumeLayout(false);
        }
    }
}
