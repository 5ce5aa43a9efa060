namespace VirtualHaunt
{
    partial class dlgReg
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.KeyLabel = new System.Windows.Forms.Label();
            this.KeyBox = new System.Windows.Forms.TextBox();
            this.okbutton = new System.Windows.Forms.Button();
            this.cancelbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(8, 16);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(80, 16);
            this.NameLabel.Text = "Name:";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(96, 12);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(224, 20);
            this.NameBox.TabIndex = 0;
            // 
            // KeyLabel
            // 
            this.KeyLabel.Location = new System.Drawing.Point(8, 48);
            this.KeyLabel.Name = "KeyLabel";
            this.KeyLabel.Size = new System.Drawing.Size(80, 16);
            this.KeyLabel.Text = "Unlock key:";
            // 
            // KeyBox
            // 
            this.KeyBox.Location = new System.Drawing.Point(96, 44);
            this.KeyBox.Name = "KeyBox";
            this.KeyBox.Size = new System.Drawing.Size(224, 20);
            this.KeyBox.TabIndex = 1;
            // 
            // okbutton
            // 
            this.okbutton.Location = new System.Drawing.Point(160, 80);
            this.okbutton.Name = "okbutton";
            this.okbutton.Size = new System.Drawing.Size(75, 24);
            this.okbutton.TabIndex = 2;
            this.okbutton.Text = "OK";
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // cancelbutton
            // 
            this.cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelbutton.Location = new System.Drawing.Point(245, 80);
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Size = new System.Drawing.Size(75, 24);
            this.cancelbutton.TabIndex = 3;
            this.cancelbutton.Text = "Cancel";
            // 
            // dlgReg
            // 
            this.AcceptButton = this.okbutton;
            this.CancelButton = this.cancelbutton;
            this.ClientSize = new System.Drawing.Size(332, 116);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.KeyLabel);
            this.Controls.Add(this.KeyBox);
            this.Controls.Add(this.okbutton);
            this.Controls.Add(this.cancelbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgReg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Unlock Program";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal System.Windows.Forms.Label NameLabel;
        internal System.Windows.Forms.TextBox NameBox;
        internal System.Windows.Forms.Label KeyLabel;
        internal System.Windows.Forms.TextBox KeyBox;
        internal System.Windows.Forms.Button okbutton;
        internal System.Windows.Forms.Button cancelbutton;
    }
}
