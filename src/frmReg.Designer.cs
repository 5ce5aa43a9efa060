using System.ComponentModel;

namespace VirtualHaunt
{
    partial class frmReg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReg));
            this.About = new System.Windows.Forms.PictureBox();
            this.exitbutton = new System.Windows.Forms.Button();
            this.buybutton = new System.Windows.Forms.Button();
            this.unlockbutton = new System.Windows.Forms.Button();
            this.unregbutton = new System.Windows.Forms.Button();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.UsedTrialBar = new System.Windows.Forms.PictureBox();
            this.TrialText = new System.Windows.Forms.Label();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.Label1 = new System.Windows.Forms.Label();
            this.PictureBox2 = new System.Windows.Forms.PictureBox();
            this.TrialPeriodDisplay = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.About)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsedTrialBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrialPeriodDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // About
            // 
            this.About.BackColor = System.Drawing.Color.Transparent;
            this.About.Image = ((System.Drawing.Image)(resources.GetObject("About.Image")));
            this.About.Location = new System.Drawing.Point(624, 0);
            this.About.Name = "About";
            this.About.Size = new System.Drawing.Size(16, 16);
            this.About.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.About.TabIndex = 21;
            this.About.TabStop = false;
            // 
            // exitbutton
            // 
            this.exitbutton.BackColor = System.Drawing.Color.Transparent;
            this.exitbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exitbutton.ForeColor = System.Drawing.Color.Black;
            this.exitbutton.Image = ((System.Drawing.Image)(resources.GetObject("exitbutton.Image")));
            this.exitbutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exitbutton.Location = new System.Drawing.Point(576, 176);
            this.exitbutton.Name = "exitbutton";
            this.exitbutton.Size = new System.Drawing.Size(60, 56);
            this.exitbutton.TabIndex = 20;
            this.exitbutton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.exitbutton.UseVisualStyleBackColor = false;
            this.exitbutton.Click += new System.EventHandler(this.exitbutton_Click);
            // 
            // buybutton
            // 
            this.buybutton.BackColor = System.Drawing.Color.Transparent;
            this.buybutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buybutton.ForeColor = System.Drawing.Color.Black;
            this.buybutton.Image = ((System.Drawing.Image)(resources.GetObject("buybutton.Image")));
            this.buybutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buybutton.Location = new System.Drawing.Point(376, 176);
            this.buybutton.Name = "buybutton";
            this.buybutton.Size = new System.Drawing.Size(184, 56);
            this.buybutton.TabIndex = 19;
            this.buybutton.Text = "Obtain Unlock Key";
            this.buybutton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buybutton.UseVisualStyleBackColor = false;
            this.buybutton.Click += new System.EventHandler(this.buybutton_Click);
            // 
            // unlockbutton
            // 
            this.unlockbutton.BackColor = System.Drawing.Color.Transparent;
            this.unlockbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.unlockbutton.ForeColor = System.Drawing.Color.Black;
            this.unlockbutton.Image = ((System.Drawing.Image)(resources.GetObject("unlockbutton.Image")));
            this.unlockbutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.unlockbutton.Location = new System.Drawing.Point(184, 176);
            this.unlockbutton.Name = "unlockbutton";
            this.unlockbutton.Size = new System.Drawing.Size(184, 56);
            this.unlockbutton.TabIndex = 18;
            this.unlockbutton.Text = "Unlock Program /\r\nChange KeyCode";
            this.unlockbutton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.unlockbutton.UseVisualStyleBackColor = false;
            this.unlockbutton.Click += new System.EventHandler(this.unlockbutton_Click);
            // 
            // unregbutton
            // 
            this.unregbutton.BackColor = System.Drawing.Color.Transparent;
            this.unregbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.unregbutton.ForeColor = System.Drawing.Color.Black;
            this.unregbutton.Image = ((System.Drawing.Image)(resources.GetObject("unregbutton.Image")));
            this.unregbutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.unregbutton.Location = new System.Drawing.Point(8, 176);
            this.unregbutton.Name = "unregbutton";
            this.unregbutton.Size = new System.Drawing.Size(168, 56);
            this.unregbutton.TabIndex = 17;
            this.unregbutton.Text = "Continue Unregistered";
            this.unregbutton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.unregbutton.UseVisualStyleBackColor = false;
            this.unregbutton.Click += new System.EventHandler(this.unregbutton_Click);
            // 
            // PictureBox1
            // 
            this.PictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
            this.PictureBox1.Location = new System.Drawing.Point(8, 8);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(96, 96);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox1.TabIndex = 16;
            this.PictureBox1.TabStop = false;
            // 
            // UsedTrialBar
            // 
            this.UsedTrialBar.BackColor = System.Drawing.Color.Transparent;
            this.UsedTrialBar.Image = ((System.Drawing.Image)(resources.GetObject("UsedTrialBar.Image")));
            this.UsedTrialBar.Location = new System.Drawing.Point(312, 120);
            this.UsedTrialBar.Name = "UsedTrialBar";
            this.UsedTrialBar.Size = new System.Drawing.Size(320, 32);
            this.UsedTrialBar.TabIndex = 15;
            this.UsedTrialBar.TabStop = false;
            // 
            // TrialText
            // 
            this.TrialText.BackColor = System.Drawing.Color.Transparent;
            this.TrialText.ForeColor = System.Drawing.Color.Black;
            this.TrialText.Location = new System.Drawing.Point(8, 152);
            this.TrialText.Name = "TrialText";
            this.TrialText.Size = new System.Drawing.Size(624, 16);
            this.TrialText.TabIndex = 14;
            this.TrialText.Text = "You have 30 days remaining in your free trial period.";
            this.TrialText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Timer1
            // 
            this.Timer1.Enabled = true;
            this.Timer1.Interval = 1;
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ForeColor = System.Drawing.Color.Black;
            this.Label1.Location = new System.Drawing.Point(120, 64);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(480, 16);
            this.Label1.TabIndex = 13;
            this.Label1.Text = "In order to continue to use it beyond the alloted trial period you must register." +
    "";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PictureBox2
            // 
            this.PictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox2.Image")));
            this.PictureBox2.Location = new System.Drawing.Point(120, 24);
            this.PictureBox2.Name = "PictureBox2";
            this.PictureBox2.Size = new System.Drawing.Size(488, 40);
            this.PictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox2.TabIndex = 12;
            this.PictureBox2.TabStop = false;
            // 
            // TrialPeriodDisplay
            // 
            this.TrialPeriodDisplay.BackColor = System.Drawing.Color.Transparent;
            this.TrialPeriodDisplay.Image = ((System.Drawing.Image)(resources.GetObject("TrialPeriodDisplay.Image")));
            this.TrialPeriodDisplay.Location = new System.Drawing.Point(8, 120);
            this.TrialPeriodDisplay.Name = "TrialPeriodDisplay";
            this.TrialPeriodDisplay.Size = new System.Drawing.Size(624, 32);
            this.TrialPeriodDisplay.TabIndex = 11;
            this.TrialPeriodDisplay.TabStop = false;
            // 
            // frmReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 244);
            this.Controls.Add(this.About);
            this.Controls.Add(this.exitbutton);
            this.Controls.Add(this.buybutton);
            this.Controls.Add(this.unlockbutton);
            this.Controls.Add(this.unregbutton);
            this.Controls.Add(this.PictureBox1);
            this.Controls.Add(this.UsedTrialBar);
            this.Controls.Add(this.TrialText);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.PictureBox2);
            this.Controls.Add(this.TrialPeriodDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmReg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.About)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsedTrialBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrialPeriodDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal System.Windows.Forms.PictureBox About;
        internal System.Windows.Forms.Button exitbutton;
        internal System.Windows.Forms.Button buybutton;
        internal System.Windows.Forms.Button unlockbutton;
        internal System.Windows.Forms.Button unregbutton;
        internal System.Windows.Forms.PictureBox PictureBox1;
        internal System.Windows.Forms.PictureBox UsedTrialBar;
        internal System.Windows.Forms.Label TrialText;
        internal System.Windows.Forms.Timer Timer1;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.PictureBox PictureBox2;
        internal System.Windows.Forms.PictureBox TrialPeriodDisplay;
    }
}
