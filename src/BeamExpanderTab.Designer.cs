namespace CalteVel
{
    partial class BeamExpanderTab
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.ToolStripStatusLabel StatStripStatus;
        public System.Windows.Forms.ToolStripStatusLabel StatStripDevName;
        public System.Windows.Forms.ToolStripStatusLabel StatStripSerial;
        public System.Windows.Forms.ToolStripStatusLabel StatStripPos;
        public iTalk.iTalk_ProgressBarNew2 MainValue;
        public System.Windows.Forms.Label ValueDescription;
        public MonoFlat.MonoFlat_TrackBarMotex2 ExpansionBar;
        private Ambiance.Ambiance_Button_2 GoStopButton;
        public System.Windows.Forms.Label ModelLabel;
        private Ambiance.Ambiance_Button_2 MinusButton;
        private Ambiance.Ambiance_Button_2 PlusButton;
        private Ambiance.Ambiance_Button_2 HomeButton;
        private MonoFlat.MonoFlat_TextBox ValueBox;
        private System.Windows.Forms.ToolStripStatusLabel StatStripPort;
        public System.Windows.Forms.Label InfoLabel;
        public System.Windows.Forms.Panel MotMainPan;
        private System.Windows.Forms.Panel panel1;
        private Ambiance.Ambiance_Label EntValueLab;
        public System.Windows.Forms.Timer getStatusTimer;
        public MonoFlat.MonoFlat_TrackBarMotexDiv DivergenceAdjust;
        private Ambiance.Ambiance_Label ambiance_Label1;
        public System.Windows.Forms.Panel MotMainPan2;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeamExpanderTab));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatStripDevName = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatStripSerial = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatStripPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatStripPos = new System.Windows.Forms.ToolStripStatusLabel();
            this.ValueDescription = new System.Windows.Forms.Label();
            this.ModelLabel = new System.Windows.Forms.Label();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.MotMainPan = new System.Windows.Forms.Panel();
            this.ambiance_Label1 = new Ambiance.Ambiance_Label();
            this.DivergenceAdjust = new MonoFlat.MonoFlat_TrackBarMotexDiv();
            this.EntValueLab = new Ambiance.Ambiance_Label();
            this.ValueBox = new MonoFlat.MonoFlat_TextBox();
            this.HomeButton = new Ambiance.Ambiance_Button_2();
            this.ExpansionBar = new MonoFlat.MonoFlat_TrackBarMotex2();
            this.GoStopButton = new Ambiance.Ambiance_Button_2();
            this.PlusButton = new Ambiance.Ambiance_Button_2();
            this.MinusButton = new Ambiance.Ambiance_Button_2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MainValue = new iTalk.iTalk_ProgressBarNew2();
            this.getStatusTimer = new System.Windows.Forms.Timer(this.components);
            this.MotMainPan2 = new System.Windows.Forms.Panel();
            this.statusStrip1.SuspendLayout();
            this.MotMainPan.SuspendLayout();
            this.panel1.SuspendLayout();
            this.MotMainPan2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(65)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatStripStatus,
            this.StatStripDevName,
            this.StatStripSerial,
            this.StatStripPort,
            this.StatStripPos});
            this.statusStrip1.Location = new System.Drawing.Point(0, 429);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(705, 24);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 121;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatStripStatus
            // 
            this.StatStripStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.StatStripStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.StatStripStatus.Name = "StatStripStatus";
            this.StatStripStatus.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.StatStripStatus.Size = new System.Drawing.Size(138, 19);
            this.StatStripStatus.Spring = true;
            this.StatStripStatus.Text = "Ready";
            // 
            // StatStripDevName
            // 
            this.StatStripDevName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.StatStripDevName.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.StatStripDevName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.StatStripDevName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.StatStripDevName.Name = "StatStripDevName";
            this.StatStripDevName.Size = new System.Drawing.Size(138, 19);
            this.StatStripDevName.Spring = true;
            this.StatStripDevName.Text = "MBE";
            // 
            // StatStripSerial
            // 
            this.StatStripSerial.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.StatStripSerial.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.StatStripSerial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.StatStripSerial.Name = "StatStripSerial";
            this.StatStripSerial.Size = new System.Drawing.Size(138, 19);
            this.StatStripSerial.Spring = true;
            this.StatStripSerial.Text = "1000452";
            // 
            // StatStripPort
            // 
            this.StatStripPort.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.StatStripPort.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.StatStripPort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.StatStripPort.Name = "StatStripPort";
            this.StatStripPort.Size = new System.Drawing.Size(138, 19);
            this.StatStripPort.Spring = true;
            this.StatStripPort.Text = "COM5";
            // 
            // StatStripPos
            // 
            this.StatStripPos.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.StatStripPos.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.StatStripPos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.StatStripPos.Name = "StatStripPos";
            this.StatStripPos.Size = new System.Drawing.Size(138, 19);
            this.StatStripPos.Spring = true;
            this.StatStripPos.Text = "Pos: 3300; 4500";
            // 
            // ValueDescription
            // 
            this.ValueDescription.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ValueDescription.AutoSize = true;
            this.ValueDescription.Font = new System.Drawing.Font("Segoe UI", 27.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.ValueDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.ValueDescription.Location = new System.Drawing.Point(142, 49);
            this.ValueDescription.Name = "ValueDescription";
            this.ValueDescription.Size = new System.Drawing.Size(269, 50);
            this.ValueDescription.TabIndex = 101;
            this.ValueDescription.Text = "Beam diameter";
            this.ValueDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ModelLabel
            // 
            this.ModelLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ModelLabel.AutoSize = true;
            this.ModelLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.ModelLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.ModelLabel.Location = new System.Drawing.Point(206, 107);
            this.ModelLabel.Name = "ModelLabel";
            this.ModelLabel.Size = new System.Drawing.Size(43, 13);
            this.ModelLabel.TabIndex = 108;
            this.ModelLabel.Text = "Model:";
            // 
            // InfoLabel
            // 
            this.InfoLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.InfoLabel.AutoSize = true;
            this.InfoLabel.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.InfoLabel.ForeColor = System.Drawing.Color.Firebrick;
            this.InfoLabel.Location = new System.Drawing.Point(235, 19);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(101, 30);
            this.InfoLabel.TabIndex = 126;
            this.InfoLabel.Text = "Calibrate!";
            // 
            // MotMainPan
            // 
            this.MotMainPan.Controls.Add(this.ambiance_Label1);
            this.MotMainPan.Controls.Add(this.DivergenceAdjust);
            this.MotMainPan.Controls.Add(this.ExpansionBar);
            this.MotMainPan.Location = new System.Drawing.Point(32, 152);
            this.MotMainPan.Name = "MotMainPan";
            this.MotMainPan.Size = new System.Drawing.Size(638, 135);
            this.MotMainPan.TabIndex = 127;
            this.MotMainPan.Click += new System.EventHandler(this.panel1_Click);
            // 
            // ambiance_Label1
            // 
            this.ambiance_Label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ambiance_Label1.AutoSize = true;
            this.ambiance_Label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.ambiance_Label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.ambiance_Label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.ambiance_Label1.Location = new System.Drawing.Point(249, 68);
            this.ambiance_Label1.Name = "ambiance_Label1";
            this.ambiance_Label1.Size = new System.Drawing.Size(133, 17);
            this.ambiance_Label1.TabIndex = 127;
            this.ambiance_Label1.Text = "Divergence adjust, %:";
            // 
            // DivergenceAdjust
            // 
            this.DivergenceAdjust.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.DivergenceAdjust.Custom = false;
            this.DivergenceAdjust.DrawValues = true;
            this.DivergenceAdjust.JumpToMouse = true;
            this.DivergenceAdjust.Location = new System.Drawing.Point(91, 88);
            this.DivergenceAdjust.Maximum = 30;
            this.DivergenceAdjust.Minimum = -30;
            this.DivergenceAdjust.MinimumSize = new System.Drawing.Size(47, 22);
            this.DivergenceAdjust.Name = "DivergenceAdjust";
            this.DivergenceAdjust.Size = new System.Drawing.Size(446, 45);
            this.DivergenceAdjust.TabIndex = 126;
            this.DivergenceAdjust.Text = "DivergenceAdjust";
            this.DivergenceAdjust.Value = 0;
            this.DivergenceAdjust.ValueDivison = MonoFlat.MonoFlat_TrackBarMotexDiv.ValueDivisor.By1;
            this.DivergenceAdjust.ValueToSet = 0D;
            this.DivergenceAdjust.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MBE_MouseClick);
            this.DivergenceAdjust.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DivergenceAdjust_MouseUp);
            // 
            // EntValueLab
            // 
            this.EntValueLab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.EntValueLab.AutoSize = true;
            this.EntValueLab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.EntValueLab.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.EntValueLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(163)))), ((int)(((byte)(172)))));
            this.EntValueLab.Location = new System.Drawing.Point(46, 8);
            this.EntValueLab.Name = "EntValueLab";
            this.EntValueLab.Size = new System.Drawing.Size(114, 13);
            this.EntValueLab.TabIndex = 106;
            this.EntValueLab.Text = "Enter required value:";
            this.EntValueLab.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MBE_MouseClick);
            // 
            // ValueBox
            // 
            this.ValueBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ValueBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.ValueBox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.ValueBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(183)))), ((int)(((byte)(191)))));
            this.ValueBox.Image = null;
            this.ValueBox.Location = new System.Drawing.Point(58, 28);
            this.ValueBox.MaxLength = 32767;
            this.ValueBox.Multiline = false;
            this.ValueBox.Name = "ValueBox";
            this.ValueBox.ReadOnly = false;
            this.ValueBox.Size = new System.Drawing.Size(84, 37);
            this.ValueBox.TabIndex = 125;
            this.ValueBox.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.ValueBox.UseSystemPasswordChar = false;
            this.ValueBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MBE_MouseClick);
            // 
            // HomeButton
            // 
            this.HomeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.HomeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.HomeButton.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.HomeButton.Image = null;
            this.HomeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HomeButton.Location = new System.Drawing.Point(426, 326);
            this.HomeButton.Name = "HomeButton";
            this.HomeButton.Size = new System.Drawing.Size(96, 47);
            this.HomeButton.TabIndex = 107;
            this.HomeButton.Text = "Zero point \r\ncalibration";
            this.HomeButton.TextAlignment = System.Drawing.StringAlignment.Center;
            this.HomeButton.Click += new System.EventHandler(this.HomeButton_Click);
            this.HomeButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MBE_MouseClick);
            // 
            // ExpansionBar
            // 
            this.ExpansionBar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ExpansionBar.Custom = false;
            this.ExpansionBar.DrawValues = true;
            this.ExpansionBar.JumpToMouse = true;
            this.ExpansionBar.Location = new System.Drawing.Point(17, 1);
            this.ExpansionBar.Maximum = 60;
            this.ExpansionBar.Minimum = 10;
            this.ExpansionBar.MinimumSize = new System.Drawing.Size(47, 22);
            this.ExpansionBar.Name = "ExpansionBar";
            this.ExpansionBar.Size = new System.Drawing.Size(595, 45);
            this.ExpansionBar.TabIndex = 122;
            this.ExpansionBar.Text = "ExpansionBar";
            this.ExpansionBar.Value = 10;
            this.ExpansionBar.ValueDivison = MonoFlat.MonoFlat_TrackBarMotex2.ValueDivisor.By1;
            this.ExpansionBar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MBE_MouseClick);
            this.ExpansionBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ExpansionBar_MouseUp);
            // 
            // GoStopButton
            // 
            this.GoStopButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.GoStopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.GoStopButton.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.GoStopButton.Image = null;
            this.GoStopButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GoStopButton.Location = new System.Drawing.Point(214, 379);
            this.GoStopButton.Name = "GoStopButton";
            this.GoStopButton.Size = new System.Drawing.Size(75, 23);
            this.GoStopButton.TabIndex = 102;
            this.GoStopButton.Text = "GO";
            this.GoStopButton.TextAlignment = System.Drawing.StringAlignment.Center;
            this.GoStopButton.Click += new System.EventHandler(this.GoButton_Click);
            this.GoStopButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MBE_MouseClick);
            // 
            // PlusButton
            // 
            this.PlusButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PlusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.PlusButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PlusButton.Font = new System.Drawing.Font("Segoe UI", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.PlusButton.Image = ((System.Drawing.Image)(resources.GetObject("PlusButton.Image")));
            this.PlusButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PlusButton.Location = new System.Drawing.Point(153, 29);
            this.PlusButton.Margin = new System.Windows.Forms.Padding(0);
            this.PlusButton.Name = "PlusButton";
            this.PlusButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PlusButton.Size = new System.Drawing.Size(35, 35);
            this.PlusButton.TabIndex = 104;
            this.PlusButton.TextAlignment = System.Drawing.StringAlignment.Center;
            this.PlusButton.Click += new System.EventHandler(this.PlusButton_Click);
            this.PlusButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MBE_MouseClick);
            // 
            // MinusButton
            // 
            this.MinusButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.MinusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.MinusButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.MinusButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.MinusButton.Image = ((System.Drawing.Image)(resources.GetObject("MinusButton.Image")));
            this.MinusButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MinusButton.Location = new System.Drawing.Point(13, 29);
            this.MinusButton.Name = "MinusButton";
            this.MinusButton.Size = new System.Drawing.Size(35, 35);
            this.MinusButton.TabIndex = 103;
            this.MinusButton.TextAlignment = System.Drawing.StringAlignment.Center;
            this.MinusButton.Click += new System.EventHandler(this.MinusButton_Click);
            this.MinusButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MBE_MouseClick);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.MotMainPan2);
            this.panel1.Controls.Add(this.HomeButton);
            this.panel1.Controls.Add(this.InfoLabel);
            this.panel1.Controls.Add(this.ValueDescription);
            this.panel1.Controls.Add(this.GoStopButton);
            this.panel1.Controls.Add(this.MotMainPan);
            this.panel1.Controls.Add(this.ModelLabel);
            this.panel1.Controls.Add(this.MainValue);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(705, 429);
            this.panel1.TabIndex = 128;
            this.panel1.MouseEnter += new System.EventHandler(this.Panel1_MouseEnter);
            // 
            // MainValue
            // 
            this.MainValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.MainValue.Custom = false;
            this.MainValue.Font = new System.Drawing.Font("Segoe UI", 19F);
            this.MainValue.Location = new System.Drawing.Point(433, 13);
            this.MainValue.Maximum = 59;
            this.MainValue.Minimum = 11;
            this.MainValue.MinimumSize = new System.Drawing.Size(100, 100);
            this.MainValue.Name = "MainValue";
            this.MainValue.ProgressColor1 = System.Drawing.Color.DarkCyan;
            this.MainValue.ProgressColor2 = System.Drawing.Color.MidnightBlue;
            this.MainValue.ProgressShape = iTalk.iTalk_ProgressBarNew2._ProgressShape.Flat;
            this.MainValue.Size = new System.Drawing.Size(130, 130);
            this.MainValue.TabIndex = 123;
            this.MainValue.Text = "MainValue";
            this.MainValue.Value = 50;
            // 
            // getStatusTimer
            // 
            this.getStatusTimer.Interval = 300;
            this.getStatusTimer.Tick += new System.EventHandler(this.GetStatusTimer_Tick);
            // 
            // MotMainPan2
            // 
            this.MotMainPan2.Controls.Add(this.ValueBox);
            this.MotMainPan2.Controls.Add(this.EntValueLab);
            this.MotMainPan2.Controls.Add(this.PlusButton);
            this.MotMainPan2.Controls.Add(this.MinusButton);
            this.MotMainPan2.Location = new System.Drawing.Point(151, 304);
            this.MotMainPan2.Name = "MotMainPan2";
            this.MotMainPan2.Size = new System.Drawing.Size(200, 73);
            this.MotMainPan2.TabIndex = 128;
            // 
            // BeamExpanderTab
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MBE";
            this.Size = new System.Drawing.Size(705, 453);
            this.Enter += new System.EventHandler(this.MBE_Enter);
            this.Leave += new System.EventHandler(this.MBE_Leave);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.MotMainPan.ResumeLayout(false);
            this.MotMainPan.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.MotMainPan2.ResumeLayout(false);
            this.MotMainPan2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
