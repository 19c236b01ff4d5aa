namespace GARDETOR.Common.UI.Views
{
    partial class EditView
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
            ((System.ComponentModel.ISupportInitialize)(this.commandManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMain)).BeginInit();
            this.uiPanelMain.SuspendLayout();
            this.uiPanelMainContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelManager
            // 
            this.panelManager.DefaultPanelSettings.AutoHideButtonVisible = false;
            this.panelManager.DefaultPanelSettings.BorderPanel = false;
            this.panelManager.DefaultPanelSettings.CaptionVisible = false;
            this.panelManager.DefaultPanelSettings.CloseButtonVisible = false;
            this.uiPanelMain.Id = new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a");
            this.panelManager.Panels.Add(this.uiPanelMain);
            this.panelManager.BeginPanelInfo();
            this.panelManager.AddDockPanelInfo(new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(392, 197), true);
            this.panelManager.AddFloatingPanelInfo(new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.panelManager.EndPanelInfo();
            // 
            // EditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EditView";
            this.Controls.SetChildIndex(this.uiPanelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.commandManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMain)).EndInit();
            this.uiPanelMain.ResumeLayout(false);
            this.uiPanelMainContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
