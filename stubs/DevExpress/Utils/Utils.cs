// Stand-in for DevExpress.Utils (DevExpress' shared types): the three-state boolean, alignments, appearances that tell
// their control when they change, super tool tips (shown as the WinForms tool tip of their control) and the default tool
// tip controller, which shows a hint at the bottom right corner of a control through a WinForms ToolTip.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, NoWrap }

    public enum ToolTipLocation { Default, RightBottom }

    /// <summary>Which appearance settings are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Text alignment and wrapping of an appearance.</summary>
    public class TextOptions
    {
        private readonly AppearanceObject _owner;
        private HorzAlignment _hAlignment;
        private VertAlignment _vAlignment;
        private WordWrap _wordWrap;

        internal TextOptions(AppearanceObject owner) { _owner = owner; }

        public HorzAlignment HAlignment { get { return _hAlignment; } set { _hAlignment = value; _owner.OnChanged(); } }
        public VertAlignment VAlignment { get { return _vAlignment; } set { _vAlignment = value; _owner.OnChanged(); } }
        public WordWrap WordWrap { get { return _wordWrap; } set { _wordWrap = value; _owner.OnChanged(); } }

        /// <summary>The WinForms alignment these options give.</summary>
        internal ContentAlignment ToContentAlignment()
        {
            int column = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            int row = VAlignment == VertAlignment.Top ? 0 : VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + column));
        }
    }

    /// <summary>Colours, font and text options of an element; setting one raises Changed and marks it in use.</summary>
    public class AppearanceObject
    {
        private Color _backColor;
        private Color _borderColor;
        private Font _font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        /// <summary>Raised when a setting changes; the owning control applies the appearance.</summary>
        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public Color BackColor { get { return _backColor; } set { _backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; OnChanged(); } }
        public Font Font { get { return _font; } set { _font = value; Options.UseFont = true; OnChanged(); } }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>An item of a super tool tip: a line of text.</summary>
    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    /// <summary>The title line of a super tool tip.</summary>
    public class ToolTipTitleItem : ToolTipItem
    {
    }

    /// <summary>The lines of a super tool tip; a change raises the tool tip's Changed.</summary>
    public class ToolTipItemCollection : Collection<ToolTipItem>
    {
        private readonly SuperToolTip _owner;

        internal ToolTipItemCollection(SuperToolTip owner) { _owner = owner; }

        /// <summary>Adds a line of text.</summary>
        public ToolTipItem Add(string text)
        {
            ToolTipItem item = new ToolTipItem { Text = text };
            Add(item);
            return item;
        }

        protected override void InsertItem(int index, ToolTipItem item) { base.InsertItem(index, item); _owner.OnChanged(); }

        protected override void SetItem(int index, ToolTipItem item) { base.SetItem(index, item); _owner.OnChanged(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); _owner.OnChanged(); }

        protected override void ClearItems() { base.ClearItems(); _owner.OnChanged(); }
    }

    /// <summary>A tool tip of several lines; the control or bar item it is given to shows the lines as its tool tip.</summary>
    public class SuperToolTip
    {
        /// <summary>The WinForms tool tip through which controls show their super tool tips.</summary>
        internal static readonly ToolTip SharedToolTip = new ToolTip();

        public SuperToolTip()
        {
            Items = new ToolTipItemCollection(this);
        }

        /// <summary>Raised when the lines change.</summary>
        internal event EventHandler Changed;

        public DefaultBoolean AllowHtmlText { get; set; }
        public ToolTipItemCollection Items { get; private set; }

        /// <summary>The lines of the tool tip, one a line.</summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, Items.Select(i => i.Text));
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Replaces the super tool tip that a control shows: the control's tool tip follows the new one's lines.</summary>
        internal static SuperToolTip Replace(Control control, SuperToolTip current, SuperToolTip value, EventHandler onChanged)
        {
            if (current != null)
            {
                current.Changed -= onChanged;
            }
            if (value != null)
            {
                value.Changed += onChanged;
            }
            SharedToolTip.SetToolTip(control, value?.ToString());
            return value;
        }
    }

    /// <summary>Shows hints beside controls; DefaultController is the one of the application.</summary>
    public class ToolTipController
    {
        private static readonly ToolTipController _defaultController = new ToolTipController();
        private readonly ToolTip _toolTip = new ToolTip();
        private Control _shownOn;

        public static ToolTipController DefaultController { get { return _defaultController; } }

        /// <summary>Shows the text (with its title) at the control's bottom right corner (RightBottom, whatever the side given).</summary>
        public void ShowHint(string toolTip, string title, Control control, ToolTipLocation toolTipLocation)
        {
            HideHint();
            _toolTip.ToolTipTitle = title ?? string.Empty;
            _toolTip.Show(toolTip, control, new Point(control.Width, control.Height));
            _shownOn = control;
        }

        /// <summary>Hides the hint shown last.</summary>
        public void HideHint()
        {
            if (_shownOn != null)
            {
                _toolTip.Hide(_shownOn);
                _shownOn = null;
            }
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>What a saved layout holds.</summary>
    public class OptionsLayoutBase
    {
    }
}
