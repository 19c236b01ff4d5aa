namespace GARDETOR.Common.UI.Wizard
{
    partial class Wizard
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

        #region Component Designer generated code
        internal Janus.Windows.EditControls.UIButton UiButtonCancel;
        internal Janus.Windows.EditControls.UIButton UiButtonPrevious;
        internal Janus.Windows.EditControls.UIButton UiButtonNext;
        internal System.Windows.Forms.Panel PanelStage;
        protected Janus.Windows.EditControls.UIGroupBox UiGroupBoxChildContent;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelSteps;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox2;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wizard));
            this.UiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.UiButtonPrevious = new Janus.Windows.EditControls.UIButton();
            this.UiButtonNext = new Janus.Windows.EditControls.UIButton();
            this.PanelStage = new System.Windows.Forms.Panel();
            this.UiGroupBoxChildContent = new Janus.Windows.EditControls.UIGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelSteps = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBoxChildContent)).BeginInit();
            this.UiGroupBoxChildContent.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // UiButtonCancel
            // 
            this.UiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.UiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.UiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("UiButtonCancel.Icon")));
            this.UiButtonCancel.Location = new System.Drawing.Point(175, 416);
            this.UiButtonCancel.Name = "UiButtonCancel";
            this.UiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.UiButtonCancel.TabIndex = 11;
            this.UiButtonCancel.Text = "Annuler";
            this.UiButtonCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // UiButtonPrevious
            // 
            this.UiButtonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UiButtonPrevious.Icon = ((System.Drawing.Icon)(resources.GetObject("UiButtonPrevious.Icon")));
            this.UiButtonPrevious.Location = new System.Drawing.Point(329, 416);
            this.UiButtonPrevious.Name = "UiButtonPrevious";
            this.UiButtonPrevious.Size = new System.Drawing.Size(80, 24);
            this.UiButtonPrevious.TabIndex = 10;
            this.UiButtonPrevious.Text = "Précédent";
            this.UiButtonPrevious.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.UiButtonPrevious.Click += new System.EventHandler(this.UiButtonPrevious_Click);
            // 
            // UiButtonNext
            // 
            this.UiButtonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UiButtonNext.Icon = ((System.Drawing.Icon)(resources.GetObject("UiButtonNext.Icon")));
            this.UiButtonNext.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Right;
            this.UiButtonNext.Location = new System.Drawing.Point(415, 416);
            this.UiButtonNext.Name = "UiButtonNext";
            this.UiButtonNext.Size = new System.Drawing.Size(80, 24);
            this.UiButtonNext.TabIndex = 9;
            this.UiButtonNext.Text = "Suivant";
            this.UiButtonNext.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.UiButtonNext.Click += new System.EventHandler(this.UiButtonNext_Click);
            // 
            // PanelStage
            // 
            this.PanelStage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelStage.BackColor = System.Drawing.Color.Transparent;
            this.PanelStage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PanelStage.Location = new System.Drawing.Point(175, 7);
            this.PanelStage.Name = "PanelStage";
            this.PanelStage.Size = new System.Drawing.Size(320, 400);
            this.PanelStage.TabIndex = 12;
            // 
            // UiGroupBoxChildContent
            // 
            this.UiGroupBoxChildContent.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.PanelInformation;
            this.UiGroupBoxChildContent.Controls.Add(this.panel1);
            this.UiGroupBoxChildContent.Controls.Add(this.UiButtonNext);
            this.UiGroupBoxChildContent.Controls.Add(this.PanelStage);
            this.UiGroupBoxChildContent.Controls.Add(this.UiButtonPrevious);
            this.UiGroupBoxChildContent.Controls.Add(this.UiButtonCancel);
            this.UiGroupBoxChildContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UiGroupBoxChildContent.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.UiGroupBoxChildContent.Location = new System.Drawing.Point(0, 0);
            this.UiGroupBoxChildContent.Name = "UiGroupBoxChildContent";
            this.UiGroupBoxChildContent.Padding = new System.Windows.Forms.Padding(4);
            this.UiGroupBoxChildContent.Size = new System.Drawing.Size(502, 447);
            this.UiGroupBoxChildContent.TabIndex = 14;
            this.UiGroupBoxChildContent.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panelSteps);
            this.panel1.Location = new System.Drawing.Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(170, 449);
            this.panel1.TabIndex = 14;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(98, 378);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(7, 7);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 16;
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(45, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 26);
            this.label1.TabIndex = 15;
            this.label1.Text = "Liste des étapes\r\nde l\'assistant :";
            // 
            // panelSteps
            // 
            this.panelSteps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelSteps.BackColor = System.Drawing.Color.Transparent;
            this.panelSteps.Location = new System.Drawing.Point(4, 61);
            this.panelSteps.Name = "panelSteps";
            this.panelSteps.Size = new System.Drawing.Size(159, 349);
            this.panelSteps.TabIndex = 15;
            // 
            // Wizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(502, 447);
            this.Controls.Add(this.UiGroupBoxChildContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 475);
            this.Name = "Wizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Assistant";
            this.Load += new System.EventHandler(this.Wizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBoxChildContent)).EndInit();
            this.UiGroupBoxChildContent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
