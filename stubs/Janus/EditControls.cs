// Stand-in for Janus.Windows.EditControls (Janus WinForms edit controls): each control is the plain WinForms control it
// extends; the Janus look (visual styles, frames) is kept as properties only.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.EditControls
{
    /// <summary>Horizontal place of a button's image.</summary>
    public enum ImageHorizontalAlignment { Empty, Right }

    /// <summary>Background of a group box.</summary>
    public enum BackgroundStyle { Default, PanelInformation, PanelInherit }

    /// <summary>What a pick list does with a chosen item: move it to the other list or copy it.</summary>
    public enum PickListSelectionMode { MoveItems, CopyItems }

    /// <summary>Frame of a group box.</summary>
    public enum FrameStyle { Default, None }

    /// <summary>Janus button: a WinForms Button.</summary>
    public class UIButton : Button, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        private Icon _icon;

        /// <summary>Icon shown on the button (drawn as its image).</summary>
        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; Image = value == null ? null : value.ToBitmap(); }
        }

        public ImageHorizontalAlignment ImageHorizontalAlignment { get; set; }

        public Size ImageSize { get; set; }

        public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
    }

    /// <summary>Janus group box: a WinForms GroupBox.</summary>
    public class UIGroupBox : GroupBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public BackgroundStyle BackgroundStyle { get; set; }

        public FrameStyle FrameStyle { get; set; }

        public Janus.Windows.UI.Dock.PanelVisualStyle VisualStyle { get; set; }
    }

    /// <summary>An item of a UIComboBox: the text shown and the value it stands for.</summary>
    public class UIComboBoxItem
    {
        public UIComboBoxItem(string text, object value) { Text = text; Value = value; }

        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString() { return Text; }
    }

    /// <summary>The items of a UIComboBox; enumerating gives the items (UIComboBoxItem).</summary>
    public class UIComboBoxItemCollection : IEnumerable
    {
        private readonly ComboBox _comboBox;

        internal UIComboBoxItemCollection(ComboBox comboBox) { _comboBox = comboBox; }

        /// <summary>Adds an item showing this text for this value.</summary>
        public int Add(string text, object value) { return _comboBox.Items.Add(new UIComboBoxItem(text, value)); }

        public void Clear() { _comboBox.Items.Clear(); }

        /// <summary>Whether an item has this value.</summary>
        public bool Contains(object value)
        {
            foreach (UIComboBoxItem item in _comboBox.Items)
            {
                if (Equals(item.Value, value))
                {
                    return true;
                }
            }
            return false;
        }

        public IEnumerator GetEnumerator()
        {
            return _comboBox.Items.GetEnumerator();
        }
    }

    /// <summary>Janus combo box: a WinForms ComboBox whose items are text/value pairs.</summary>
    public class UIComboBox : ComboBox
    {
        private readonly UIComboBoxItemCollection _items;

        public UIComboBox() { _items = new UIComboBoxItemCollection(this); }

        public new UIComboBoxItemCollection Items { get { return _items; } }

        /// <summary>The value of the selected item; setting it selects the item with that value (or none).</summary>
        public new object SelectedValue
        {
            get { return SelectedItem is UIComboBoxItem ? ((UIComboBoxItem)SelectedItem).Value : null; }
            set
            {
                for (int i = 0; i < base.Items.Count; i++)
                {
                    if (Equals(((UIComboBoxItem)base.Items[i]).Value, value))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }
    }
}
