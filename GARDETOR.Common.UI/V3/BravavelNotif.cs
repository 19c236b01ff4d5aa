/*
 * Shows a one-line notification banner. A white DevExpress panel fills the control and holds a
 * single unwrapped label, whose text comes from the constructor. The control docks itself to the
 * top of its parent.
 */
#region

using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

#endregion

namespace GARDETOR.Common.UI.V3
{
    public class BravavelNotif : UserControl
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private PanelControl panelControl;
        private LabelControl labelControl1;

        #endregion

        #region Constructor

        public BravavelNotif(string pText)
        {
            InitializeComponent();
            // This runs after InitializeComponent, which first fills the label with its designer
            // placeholder text.
            labelControl1.Text = pText;
            Dock = DockStyle.Top;
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            panelControl = new PanelControl();
            labelControl1 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(panelControl)).BeginInit();
            panelControl.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl
            // 
            panelControl.Appearance.BackColor = Color.White;
            panelControl.Appearance.Options.UseBackColor = true;
            panelControl.Controls.Add(labelControl1);
            panelControl.Dock = DockStyle.Fill;
            panelControl.Location = new Point(0, 0);
            panelControl.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            panelControl.LookAndFeel.UseDefaultLookAndFeel = true;
            panelControl.Name = "panelControl";
            panelControl.Size = new Size(398, 49);
            panelControl.TabIndex = 0;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            labelControl1.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            labelControl1.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            labelControl1.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            labelControl1.Location = new Point(3, 3);
            labelControl1.Name = "labelControl1";
            labelControl1.Padding = new Padding(5);
            labelControl1.Size = new Size(389, 40);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "labelControl1";
            // 
            // BravavelNotif
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelControl);
            Name = "BravavelNotif";
            Size = new Size(398, 49);
            ((System.ComponentModel.ISupportInitialize)(panelControl)).EndInit();
            panelControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
