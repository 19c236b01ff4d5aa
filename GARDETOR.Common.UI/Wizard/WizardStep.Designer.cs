namespace GARDETOR.Common.UI.Wizard
{
    partial class WizardStep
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UiGroupBoxWizardContent = new Janus.Windows.EditControls.UIGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBoxWizardContent)).BeginInit();
            this.SuspendLayout();
            // 
            // UiGroupBoxWizardContent
            // 
            this.UiGroupBoxWizardContent.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.PanelInformation;
            this.UiGroupBoxWizardContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UiGroupBoxWizardContent.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.UiGroupBoxWizardContent.Location = new System.Drawing.Point(0, 0);
            this.UiGroupBoxWizardContent.Name = "UiGroupBoxWizardContent";
            this.UiGroupBoxWizardContent.Padding = new System.Windows.Forms.Padding(4);
            this.UiGroupBoxWizardContent.Size = new System.Drawing.Size(311, 400);
            this.UiGroupBoxWizardContent.TabIndex = 1;
            this.UiGroupBoxWizardContent.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // WizardStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UiGroupBoxWizardContent);
            this.MaximumSize = new System.Drawing.Size(600, 400);
            this.Name = "WizardStep";
            this.Size = new System.Drawing.Size(311, 400);
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBoxWizardContent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected Janus.Windows.EditControls.UIGroupBox UiGroupBoxWizardContent;
    }
}
