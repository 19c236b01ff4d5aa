// Stand-in for the DevExpress.XtraEditors forms, buttons, labels and panels: each is the WinForms control it extends
// (XtraForm a Form, XtraUserControl a UserControl, SimpleButton a Button, LabelControl a Label, PanelControl a Panel,
// GroupControl a panel with a caption) and applies its DevExpress appearance to it; the save dialog is the WinForms one.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, Horizontal, Vertical }

    /// <summary>A DevExpress form: a WinForms Form.</summary>
    public class XtraForm : Form
    {
    }

    /// <summary>A DevExpress user control: a WinForms UserControl.</summary>
    public class XtraUserControl : UserControl
    {
    }

    /// <summary>A button: a WinForms Button whose super tool tip is its tool tip.</summary>
    public class SimpleButton : Button
    {
        private SuperToolTip _superTip;

        public SuperToolTip SuperTip
        {
            get { return _superTip; }
            set { _superTip = SuperToolTip.Replace(this, _superTip, value, OnSuperTipChanged); }
        }

        private void OnSuperTipChanged(object sender, EventArgs e)
        {
            SuperToolTip.SharedToolTip.SetToolTip(this, _superTip?.ToString());
        }
    }

    /// <summary>A label: a WinForms Label following its appearance (colour, font, alignment, wrapping) and auto-size mode.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (sender, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>Horizontal: the label is as wide as its text on one line; Vertical: it wraps and grows in height.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Horizontal || value == LabelAutoSizeMode.Default;
                if (value == LabelAutoSizeMode.Vertical)
                {
                    MaximumSize = new Size(Width, 0);
                    AutoSize = true;
                }
            }
        }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor)
            {
                BackColor = Appearance.BackColor;
            }
            if (Appearance.Options.UseFont && Appearance.Font != null)
            {
                Font = Appearance.Font;
            }
            if (Appearance.Options.UseTextOptions)
            {
                TextAlign = Appearance.TextOptions.ToContentAlignment();
                AutoEllipsis = Appearance.TextOptions.WordWrap == WordWrap.NoWrap;
            }
        }
    }

    /// <summary>A panel: a WinForms Panel with its background from its appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (sender, e) =>
            {
                if (Appearance.Options.UseBackColor)
                {
                    BackColor = Appearance.BackColor;
                }
            };
            LookAndFeel = new UserLookAndFeel();
            BorderStyle = BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A panel with a caption bar at its top (hidden when ShowCaption is false).</summary>
    public class GroupControl : PanelControl
    {
        private const int CaptionHeight = 20;
        private bool _showCaption = true;

        public GroupControl()
        {
            ApplyCaption();
        }

        public bool ShowCaption
        {
            get { return _showCaption; }
            set
            {
                _showCaption = value;
                ApplyCaption();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle area = base.DisplayRectangle;
                return _showCaption ? new Rectangle(area.X, area.Y + CaptionHeight, area.Width, Math.Max(0, area.Height - CaptionHeight)) : area;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_showCaption)
            {
                Rectangle bar = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, bar);
                TextRenderer.DrawText(e.Graphics, Text, Font, bar, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        private void ApplyCaption()
        {
            PerformLayout();
            Invalidate();
        }
    }

    /// <summary>The save-file dialog: the WinForms SaveFileDialog.</summary>
    public class XtraSaveFileDialog : Component
    {
        private readonly SaveFileDialog _dialog = new SaveFileDialog();

        public XtraSaveFileDialog()
        {
        }

        public XtraSaveFileDialog(IContainer container) : this()
        {
            container.Add(this);
        }

        public string DefaultExt { get { return _dialog.DefaultExt; } set { _dialog.DefaultExt = value; } }
        public string FileName { get { return _dialog.FileName; } set { _dialog.FileName = value; } }
        public string Filter { get { return _dialog.Filter; } set { _dialog.Filter = value; } }
        public string Title { get { return _dialog.Title; } set { _dialog.Title = value; } }
        public bool SupportMultiDottedExtensions { get { return _dialog.SupportMultiDottedExtensions; } set { _dialog.SupportMultiDottedExtensions = value; } }

        public DialogResult ShowDialog()
        {
            return _dialog.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>DevExpress' error provider: the WinForms ErrorProvider.</summary>
    public class DXErrorProvider : ErrorProvider
    {
    }
}
