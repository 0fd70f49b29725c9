namespace CalteVel.Helper_Forms
{
    partial class Please_wait
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label WaitLabel;
        private Ambiance.Ambiance_Button_2 StopButton;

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
            this.WaitLabel = new System.Windows.Forms.Label();
            this.StopButton = new Ambiance.Ambiance_Button_2();
            this.SuspendLayout();
            // 
            // WaitLabel
            // 
            this.WaitLabel.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.WaitLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.WaitLabel.Location = new System.Drawing.Point(12, 12);
            this.WaitLabel.Name = "WaitLabel";
            this.WaitLabel.Size = new System.Drawing.Size(236, 40);
            this.WaitLabel.TabIndex = 0;
            this.WaitLabel.Text = "Please wait";
            this.WaitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StopButton
            // 
            this.StopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.StopButton.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.StopButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(24)))), ((int)(((byte)(25)))));
            this.StopButton.Location = new System.Drawing.Point(92, 60);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(75, 30);
            this.StopButton.TabIndex = 1;
            this.StopButton.Text = "Stop";
            this.StopButton.TextAlignment = System.Drawing.StringAlignment.Center;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // Please_wait
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.ClientSize = new System.Drawing.Size(260, 102);
            this.ControlBox = false;
            this.Controls.Add(this.WaitLabel);
            this.Controls.Add(this.StopButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Please_wait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please wait";
            this.ResumeLayout(false);
        }
    }
}
