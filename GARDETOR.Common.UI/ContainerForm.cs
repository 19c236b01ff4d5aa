/*
 * A fixed tool-window form that hosts a single control. The second constructor puts the control in
 * the form's Controls collection and records the current synchronization context.
 */
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GARDETOR.Common.UI
{
    public class ContainerForm : Form
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, when the control is null, or when
        /// the creating thread has no synchronization context.
        /// </summary>
        public readonly SynchronizationContext SyncContext;

        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerForm"/> class.
        /// </summary>
        public ContainerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doesn't run InitializeComponent, so the designer settings below are not applied to forms
        /// built this way.
        /// </summary>
        public ContainerForm(Control control)
        {
            if (control == null)
            {
                return;
            }

            SyncContext = SynchronizationContext.Current;

            Controls.Add(control);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ContainerForm));
            SuspendLayout();

            AccessibleRole = AccessibleRole.Window;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new Size(284, 261);
            ForeColor = SystemColors.ControlDarkDark;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "ContainerForm";
            RightToLeft = RightToLeft.No;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ContainerForm";
            ResumeLayout(false);
        }

        #endregion
    }
}
