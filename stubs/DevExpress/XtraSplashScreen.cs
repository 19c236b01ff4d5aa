// Stand-in for DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm (DevExpress' wait forms): the splash screen manager
// opens a wait form of the given type over its parent (a WinForms Form shown without blocking, on the calling thread),
// passes it the caption and description, and closes it. A wait form is a small form (no control box) with a caption and a description.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows and closes a wait form over a parent control.</summary>
    public class SplashScreenManager
    {
        private readonly Control _parent;
        private readonly Type _splashFormType;
        private Form _form;

        public SplashScreenManager(Control parentControl, Type splashFormType, bool useFadeIn, bool useFadeOut, Type typeOfParentForm)
        {
            _parent = parentControl;
            _splashFormType = splashFormType;
        }

        /// <summary>Whether the parent's form is activated when a splash form closes (kept; this stand-in never moves focus).</summary>
        public static bool ActivateParentOnSplashFormClosing { get; set; }

        /// <summary>Whether the parent's form is activated when a wait form closes (kept; this stand-in never moves focus).</summary>
        public static bool ActivateParentOnWaitFormClosing { get; set; }

        /// <summary>Whether a wait form of this manager is open.</summary>
        public bool IsSplashFormVisible { get { return _form != null && !_form.IsDisposed; } }

        /// <summary>Opens a wait form of the manager's type, centred over the parent when the parent is on screen.</summary>
        public void ShowWaitForm()
        {
            _form = (Form)Activator.CreateInstance(_splashFormType);
            _form.ShowInTaskbar = false;
            Form owner = _parent?.FindForm();
            if (owner != null && owner.Visible)
            {
                Rectangle area = _parent.RectangleToScreen(_parent.ClientRectangle);
                _form.StartPosition = FormStartPosition.Manual;
                _form.Location = new Point(area.Left + (area.Width - _form.Width) / 2, area.Top + (area.Height - _form.Height) / 2);
                _form.Show(owner);
            }
            else
            {
                _form.StartPosition = FormStartPosition.CenterScreen;
                _form.Show();
            }
        }

        public void CloseWaitForm()
        {
            if (IsSplashFormVisible)
            {
                _form.Close();
                _form.Dispose();
            }
            _form = null;
        }

        /// <summary>The caption of the open wait form (its title for a form that is no WaitForm).</summary>
        public void SetWaitFormCaption(string caption)
        {
            WaitForm waitForm = _form as WaitForm;
            if (waitForm != null)
            {
                waitForm.SetCaption(caption);
            }
            else if (_form != null)
            {
                _form.Text = caption;
            }
        }

        /// <summary>The description of the open wait form (a WaitForm).</summary>
        public void SetWaitFormDescription(string description)
        {
            (_form as WaitForm)?.SetDescription(description);
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A wait form: a small form without control box, showing a caption and a description.</summary>
    public class WaitForm : Form
    {
        private readonly Label _caption;
        private readonly Label _description;

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            Size = new Size(260, 80);
            _caption = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
            _description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.TopLeft, Padding = new Padding(8, 0, 0, 0) };
            Controls.Add(_description);
            Controls.Add(_caption);
        }

        public virtual void SetCaption(string caption)
        {
            _caption.Text = caption;
        }

        public virtual void SetDescription(string description)
        {
            _description.Text = description;
        }
    }
}
