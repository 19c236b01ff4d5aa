/*
 * A borderless wait form with a bold caption label docked at the top and a description label
 * filling the rest. SetCaption and SetDescription each hand their text to the WaitForm base and
 * also write it into the matching label, which replaces the placeholder texts set in
 * InitializeComponent.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace GARDETOR.Common.UI.V3
{
    /// <summary>
    /// The wait form that BravavelUserControl's SplashScreenManager shows during long work: a caption over a
    /// description, both set through the manager (SetWaitFormCaption, SetWaitFormDescription).
    /// </summary>
    public class WaitFormTraitement : WaitForm
    {
        private Label labelCaption;
        private Label labelDescription;

        public WaitFormTraitement()
        {
            // The labels are created here, so SetCaption and SetDescription can only write to them
            // after this call has run.
            InitializeComponent();
        }

        /// <summary>
        /// Shows the caption (the first line).
        /// </summary>
        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            labelCaption.Text = caption;
        }

        /// <summary>
        /// Shows the description (the second line).
        /// </summary>
        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            labelDescription.Text = description;
        }

        private void InitializeComponent()
        {
            labelCaption = new Label();
            labelDescription = new Label();
            SuspendLayout();
            labelCaption.Dock = DockStyle.Top;
            labelCaption.Font = new Font(Font, FontStyle.Bold);
            labelCaption.Height = 30;
            labelCaption.Name = "labelCaption";
            labelCaption.Text = "Chargement en cours";
            labelCaption.TextAlign = ContentAlignment.BottomLeft;
            labelDescription.Dock = DockStyle.Fill;
            labelDescription.Name = "labelDescription";
            labelDescription.Text = "Merci de patienter ...";
            labelDescription.TextAlign = ContentAlignment.TopLeft;
            ClientSize = new Size(246, 73);
            Controls.Add(labelDescription);
            Controls.Add(labelCaption);
            FormBorderStyle = FormBorderStyle.None;
            Name = "WaitFormTraitement";
            Padding = new Padding(12, 0, 12, 0);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Traitement";
            ResumeLayout(false);
        }
    }
}
