// Stand-in for DevExpress.XtraEditors.Controls (the editors' parts): editor buttons (a click raises their Click), lookup
// columns, checked list items (a check change tells their editor), the display-text event and the editors' enums.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Glyph }

    public enum TextEditStyles { Standard, HideTextEditor }

    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze }

    public enum BorderStyles { Default, NoBorder }

    public enum CameraMenuItemVisibility { Auto }

    public enum CheckBoxStyle { Default, SvgCheckBox1 }

    public enum SearchMode { Default, AutoComplete }

    /// <summary>Images of an editor button.</summary>
    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    /// <summary>A button of a button editor; the grid cell showing it raises Click.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Enabled = true;
            Visible = true;
            ImageOptions = new EditorButtonImageOptions();
        }

        public event EventHandler Click;

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public EditorButtonImageOptions ImageOptions { get; private set; }

        /// <summary>Raises Click when the button is enabled.</summary>
        public void PerformClick()
        {
            if (Enabled)
            {
                Click?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>What the button shows as text: its caption, else its tool tip, else its kind.</summary>
        internal string DisplayText { get { return Caption ?? ToolTip ?? Kind.ToString(); } }
    }

    /// <summary>The buttons of a button editor.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }
    }

    /// <summary>A column of a lookup editor's list.</summary>
    public class LookUpColumnInfo
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>The columns of a lookup editor's list.</summary>
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
    }

    /// <summary>An item of a checked list: its value, its text and its check state.</summary>
    public class CheckedListBoxItem
    {
        private CheckState _checkState;

        public CheckedListBoxItem()
        {
        }

        public CheckedListBoxItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }

        /// <summary>The check state; a change tells the list's editor.</summary>
        public CheckState CheckState
        {
            get { return _checkState; }
            set
            {
                if (_checkState != value)
                {
                    _checkState = value;
                    Owner?.OnItemChanged();
                }
            }
        }

        internal CheckedListBoxItemCollection Owner { get; set; }

        public override string ToString()
        {
            return Description ?? Convert.ToString(Value);
        }
    }

    /// <summary>The items of a checked list; a change of an item's check state raises Changed.</summary>
    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        internal event EventHandler Changed;

        internal void OnItemChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, CheckedListBoxItem item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
            OnItemChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            OnItemChanged();
        }

        protected override void ClearItems()
        {
            foreach (CheckedListBoxItem item in this)
            {
                item.Owner = null;
            }
            base.ClearItems();
            OnItemChanged();
        }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>Arguments of CustomDisplayText: the editor's value and the text to show for it.</summary>
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
}
