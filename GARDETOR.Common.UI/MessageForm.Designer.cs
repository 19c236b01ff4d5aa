namespace GARDETOR.Common.UI
{
    partial class MessageForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Code

        public enum eCriticity {Question = 0, Information = 1, Warning = 2, Error = 3}
        public enum eTypeButtons { Ok = 0, YesNo = 1, OkCancel = 2,  YesNoCancel = 3, RDVSerieCancel = 4, Ok2 = 5}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.editBoxMessage = new Janus.Windows.GridEX.EditControls.EditBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.uiButton2 = new Janus.Windows.EditControls.UIButton();
            this.uiButton1 = new Janus.Windows.EditControls.UIButton();
            this.uiButton3 = new Janus.Windows.EditControls.UIButton();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // editBoxMessage
            // 
            this.editBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.editBoxMessage.BackColor = System.Drawing.Color.White;
            this.editBoxMessage.Location = new System.Drawing.Point(60, 12);
            this.editBoxMessage.Multiline = true;
            this.editBoxMessage.Name = "editBoxMessage";
            this.editBoxMessage.ReadOnly = true;
            this.editBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.editBoxMessage.Size = new System.Drawing.Size(322, 110);
            this.editBoxMessage.TabIndex = 4;
            this.editBoxMessage.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Image = global::GARDETOR.Common.UI.Properties.Resources.question;
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(394, 160);
            this.pictureBox.TabIndex = 3;
            this.pictureBox.TabStop = false;
            // 
            // uiButton2
            // 
            this.uiButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.uiButton2.Location = new System.Drawing.Point(182, 128);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.Size = new System.Drawing.Size(79, 23);
            this.uiButton2.TabIndex = 1;
            // 
            // uiButton1
            // 
            this.uiButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiButton1.Location = new System.Drawing.Point(137, 128);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.Size = new System.Drawing.Size(79, 23);
            this.uiButton1.TabIndex = 2;
            // 
            // uiButton3
            // 
            this.uiButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiButton3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.uiButton3.Location = new System.Drawing.Point(227, 128);
            this.uiButton3.Name = "uiButton3";
            this.uiButton3.Size = new System.Drawing.Size(79, 23);
            this.uiButton3.TabIndex = 3;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 160);
            this.Controls.Add(this.uiButton3);
            this.Controls.Add(this.uiButton1);
            this.Controls.Add(this.uiButton2);
            this.Controls.Add(this.editBoxMessage);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MessageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Janus.Windows.GridEX.EditControls.EditBox editBoxMessage;
        internal System.Windows.Forms.PictureBox pictureBox;
        private Janus.Windows.EditControls.UIButton uiButton2;
        private Janus.Windows.EditControls.UIButton uiButton1;
        private Janus.Windows.EditControls.UIButton uiButton3;
        private System.Windows.Forms.Timer timer;

        #endregion Generated Code

    }
}
