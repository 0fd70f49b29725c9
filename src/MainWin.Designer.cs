namespace CalteVel
{
    partial class MainWin
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.TabControl TabControl;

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
            this.TabControl = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(713, 479);
            this.TabControl.TabIndex = 0;
            // 
            // MainWin
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.ClientSize = new System.Drawing.Size(713, 479);
            this.Controls.Add(this.TabControl);
            this.Name = "MainWin";
            this.Text = "CalteVel";
            this.ResumeLayout(false);
        }
    }
}
