namespace BIS_C_WinCE_App
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Small window that EditData shows while it converts the data between Char and Hex.
    /// </summary>
    public class Converting : Form
    {
        private IContainer components;
        private Label lbConverting;

        public Converting()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbConverting = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbConverting
            // 
            this.lbConverting.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lbConverting.Location = new System.Drawing.Point(3, 8);
            this.lbConverting.Name = "lbConverting";
            this.lbConverting.Size = new System.Drawing.Size(120, 16);
            this.lbConverting.Text = "Converting...";
            this.lbConverting.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Converting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.ClientSize = new System.Drawing.Size(126, 32);
            this.Controls.Add(this.lbConverting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(57, 100);
            this.Name = "Converting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Converting...";
            this.ResumeLayout(false);
        }
    }
}
