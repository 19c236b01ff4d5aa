// Stand-in for the DevExpress.XtraEditors editors: each is a WinForms control; LookUpEdit and TokenEdit hold an
// EditValue, CheckedComboBoxEdit raises EditValueChanged when its checked items change. TextEdit/MemoEdit are TextBoxes
// (MemoEdit multi-line); LookUpEdit is a ComboBox listing the rows of Properties.DataSource (the DisplayMember field
// shown, the ValueMember field being the value); CheckedComboBoxEdit is a read-only TextBox that shows its checked
// items and drops down a CheckedListBox of them; TokenEdit is a panel showing the tokens its value holds, with a text
// box where typing a token's text and Enter adds it; PictureEdit is a PictureBox (SVG images are kept, not drawn: there
// is no SVG renderer here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ContextImageAlignment { Near }

    public enum TokenEditValueType { String, List }

    public enum TokenEditAutoHeightMode { Default, RestrictedExpand }

    /// <summary>A token: the text shown and the value it stands for.</summary>
    public class TokenEditToken
    {
        public TokenEditToken()
        {
        }

        public TokenEditToken(string description, object value)
        {
            Description = description;
            Value = value;
        }

        public string Description { get; set; }
        public object Value { get; set; }
    }

    /// <summary>The tokens of a token editor; a change raises Changed.</summary>
    public class TokenEditTokenCollection : Collection<TokenEditToken>
    {
        internal event EventHandler Changed;

        protected override void InsertItem(int index, TokenEditToken item) { base.InsertItem(index, item); OnChanged(); }

        protected override void SetItem(int index, TokenEditToken item) { base.SetItem(index, item); OnChanged(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }

        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A text editor: a TextBox.</summary>
    public class TextEdit : TextBox
    {
    }

    /// <summary>A multi-line text editor with a vertical scroll bar.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>A lookup editor: a drop-down list of the rows of Properties.DataSource; EditValue is the chosen row's ValueMember field.</summary>
    public class LookUpEdit : ComboBox
    {
        private object _editValue;
        private bool _selecting;
        private SuperToolTip _superTip;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemLookUpEdit();
            Properties.PropertiesChanged += (sender, e) => LoadRows();
        }

        public RepositoryItemLookUpEdit Properties { get; private set; }

        /// <summary>The value (ValueMember field, or the row itself without a ValueMember) of the chosen row; null for none.</summary>
        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                {
                    return;
                }
                _editValue = value;
                SelectRowOfValue();
            }
        }

        /// <summary>The position of the chosen row in the data source (-1 for none); setting it chooses that row.</summary>
        public int ItemIndex
        {
            get { return IndexOfValue(_editValue); }
            set
            {
                IList rows = DataHelper.GetList(Properties.DataSource);
                EditValue = rows != null && value >= 0 && value < rows.Count ? DataHelper.GetValue(rows[value], Properties.ValueMember) : null;
            }
        }

        public SuperToolTip SuperTip
        {
            get { return _superTip; }
            set { _superTip = SuperToolTip.Replace(this, _superTip, value, OnSuperTipChanged); }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_selecting)
            {
                EditValue = SelectedIndex >= 0 ? ((LookUpRow)Items[SelectedIndex]).Value : null;
            }
        }

        private void OnSuperTipChanged(object sender, EventArgs e)
        {
            SuperToolTip.SharedToolTip.SetToolTip(this, _superTip?.ToString());
        }

        private int IndexOfValue(object value)
        {
            IList rows = DataHelper.GetList(Properties.DataSource);
            if (value == null || rows == null)
            {
                return -1;
            }
            for (int i = 0; i < rows.Count; i++)
            {
                if (Equals(DataHelper.GetValue(rows[i], Properties.ValueMember), value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Lists the rows of the data source (their DisplayMember text) and shows the row of the value.</summary>
        private void LoadRows()
        {
            IList rows = DataHelper.GetList(Properties.DataSource);
            _selecting = true;
            BeginUpdate();
            Items.Clear();
            if (rows != null)
            {
                foreach (object row in rows)
                {
                    Items.Add(new LookUpRow(DataHelper.GetValue(row, Properties.ValueMember), Convert.ToString(DataHelper.GetValue(row, Properties.DisplayMember))));
                }
            }
            EndUpdate();
            _selecting = false;
            SelectRowOfValue();
        }

        private void SelectRowOfValue()
        {
            int index = IndexOfValue(_editValue);
            _selecting = true;
            SelectedIndex = index < Items.Count ? index : -1;
            _selecting = false;
        }

        /// <summary>An entry of the list: the row's value and text.</summary>
        private class LookUpRow
        {
            public LookUpRow(object value, string text)
            {
                Value = value;
                Text = text;
            }

            public object Value { get; private set; }
            public string Text { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }

    /// <summary>A picture editor: a PictureBox following its settings (background, border, size mode).</summary>
    public class PictureEdit : PictureBox
    {
        private string _toolTip;

        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit();
            Properties.PropertiesChanged += (sender, e) => ApplyProperties();
            Properties.Appearance.Changed += (sender, e) => ApplyProperties();
        }

        public RepositoryItemPictureEdit Properties { get; private set; }

        /// <summary>The vector image (kept; not drawn, there is no SVG renderer here).</summary>
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                SuperToolTip.SharedToolTip.SetToolTip(this, value);
            }
        }

        private void ApplyProperties()
        {
            if (Properties.Appearance.Options.UseBackColor)
            {
                BackColor = Properties.Appearance.BackColor;
            }
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            SizeMode = Properties.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal
                : Properties.SizeMode == PictureSizeMode.Zoom || Properties.SizeMode == PictureSizeMode.Squeeze ? PictureBoxSizeMode.Zoom
                : PictureBoxSizeMode.StretchImage;
        }
    }

    /// <summary>A checked combo: a read-only TextBox showing the checked items; a click drops down the list of items to check.</summary>
    public class CheckedComboBoxEdit : TextBox
    {
        private object _editValue;

        public CheckedComboBoxEdit()
        {
            ReadOnly = true;
            BackColor = SystemColors.Window;
            Properties = new RepositoryItemCheckedComboBoxEdit();
            Properties.PropertiesChanged += (sender, e) => OnItemsChanged();
        }

        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler EditValueChanged;

        public RepositoryItemCheckedComboBoxEdit Properties { get; private set; }

        /// <summary>Drops down the list of items; checking one checks the item.</summary>
        public void ShowPopup()
        {
            CheckedListBox list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None, Width = Math.Max(Width, 120) };
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                list.Items.Add(item.ToString(), item.CheckState == CheckState.Checked);
            }
            list.Height = Math.Min(200, Math.Max(1, list.Items.Count) * list.ItemHeight + 4);
            list.ItemCheck += (sender, e) => Properties.Items[e.Index].CheckState = e.NewValue;
            ToolStripDropDown popup = new ToolStripDropDown { Padding = Padding.Empty };
            popup.Items.Add(new ToolStripControlHost(list) { Margin = Padding.Empty, Padding = Padding.Empty });
            popup.Closed += (sender, e) => BeginInvoke(new MethodInvoker(popup.Dispose));
            popup.Show(this, new Point(0, Height));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowPopup();
        }

        /// <summary>The value follows the checked items; the text is the checked items' texts, or what CustomDisplayText makes of it.</summary>
        private void OnItemsChanged()
        {
            string value = (string)Properties.GetCheckedItems();
            if (value != Convert.ToString(_editValue))
            {
                _editValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
            string text = string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
            CustomDisplayTextEventArgs args = new CustomDisplayTextEventArgs(_editValue, text);
            CustomDisplayText?.Invoke(this, args);
            Text = args.DisplayText;
        }
    }

    /// <summary>A token editor: shows the tokens its EditValue holds; typing a token's text (or value) and Enter adds the token.</summary>
    public class TokenEdit : FlowLayoutPanel
    {
        private readonly TextBox _editor;
        private object _editValue;
        private bool _editorOpen = true;

        public TokenEdit()
        {
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = SystemColors.Window;
            WrapContents = true;
            AutoScroll = true;
            Properties = new RepositoryItemTokenEdit();
            Properties.PropertiesChanged += (sender, e) => ShowTokens();
            _editor = new TextBox { BorderStyle = BorderStyle.None, Width = 100 };
            _editor.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Validate();
                    e.SuppressKeyPress = true;
                }
            };
            Controls.Add(_editor);
        }

        public RepositoryItemTokenEdit Properties { get; private set; }

        /// <summary>The chosen tokens' values: separator-joined text (EditValueType String) or a list (List).</summary>
        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                {
                    return;
                }
                _editValue = value;
                ShowTokens();
            }
        }

        /// <summary>Adds the token named by the typed text to the value (once) and clears the text; false when no token matches.</summary>
        public bool Validate()
        {
            string text = _editor.Text.Trim();
            if (text.Length == 0)
            {
                return true;
            }
            TokenEditToken token = Properties.Tokens.FirstOrDefault(t => string.Equals(t.Description, text, StringComparison.CurrentCultureIgnoreCase))
                ?? Properties.FindToken(text);
            if (token == null)
            {
                return false;
            }
            List<object> values = Properties.SplitValue(_editValue);
            if (!values.Any(v => Properties.FindToken(v) == token))
            {
                values.Add(token.Value);
                EditValue = Properties.EditValueType == TokenEditValueType.List ? (object)values
                    : string.Join(Properties.EditValueSeparatorChar.ToString(), values.Select(v => Convert.ToString(v)));
            }
            _editor.Text = string.Empty;
            return true;
        }

        /// <summary>Closes the text box, adding its token first when accept is true.</summary>
        public void CloseTextEditor(bool accept)
        {
            if (accept)
            {
                Validate();
            }
            _editor.Text = string.Empty;
            _editorOpen = false;
            _editor.Visible = false;
        }

        /// <summary>Opens the text box for typing (not when read-only).</summary>
        public void ActivateTextEditor()
        {
            _editorOpen = true;
            _editor.Visible = !Properties.ReadOnly;
            _editor.Focus();
        }

        /// <summary>A label for each token of the value, then the text box.</summary>
        private void ShowTokens()
        {
            SuspendLayout();
            foreach (Control label in Controls.OfType<Label>().ToList())
            {
                Controls.Remove(label);
                label.Dispose();
            }
            foreach (object value in Properties.SplitValue(_editValue))
            {
                Label label = new Label
                {
                    Text = Properties.FindToken(value)?.Description ?? Convert.ToString(value),
                    AutoSize = true,
                    BackColor = SystemColors.ControlLight,
                    Margin = new Padding(2)
                };
                Controls.Add(label);
            }
            Controls.SetChildIndex(_editor, Controls.Count - 1);
            _editor.Visible = _editorOpen && !Properties.ReadOnly;
            ResumeLayout();
        }
    }
}
