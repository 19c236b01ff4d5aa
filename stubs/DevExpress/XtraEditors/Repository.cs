// Stand-in for DevExpress.XtraEditors.Repository (the editors' settings, "repository items"): each keeps the settings that
// an editor or a grid column uses and tells its editor when a setting changes; the check editor's raise CheckedChanged for
// the check box that shows them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; a change raises PropertiesChanged (after EndInit when inside BeginInit).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int _initCount;
        private bool _readOnly;
        private string _nullText;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AutoHeight = true;
        }

        /// <summary>Raised when a setting changes; the editor applies the settings.</summary>
        internal event EventHandler PropertiesChanged;

        public string Name { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public BorderStyles BorderStyle { get; set; }
        public bool AutoHeight { get; set; }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnPropertiesChanged(); } }

        /// <summary>The text shown when the editor has no value.</summary>
        public string NullText { get { return _nullText; } set { _nullText = value; OnPropertiesChanged(); } }

        public void BeginInit()
        {
            _initCount++;
            OnBeginInit();
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
            {
                OnPropertiesChanged();
            }
        }

        /// <summary>Initialization starts: the designer code that follows sets the settings in full.</summary>
        protected virtual void OnBeginInit()
        {
        }

        protected internal void OnPropertiesChanged()
        {
            if (_initCount == 0)
            {
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>An image shown beside an editor's text.</summary>
    public class ContextImageOptions
    {
        public Image Image { get; set; }
        public ContextImageAlignment Alignment { get; set; }
    }

    /// <summary>Settings of a text editor.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit()
        {
            ContextImageOptions = new ContextImageOptions();
        }

        public ContextImageOptions ContextImageOptions { get; private set; }
    }

    /// <summary>Settings of a text editor with buttons; a new one has a default button, which designer code
    /// (BeginInit, then the buttons in full) replaces.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private EditorButton _defaultButton;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            SetDefaultButton(new EditorButton());
        }

        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get; set; }

        protected void SetDefaultButton(EditorButton button)
        {
            Buttons.Clear();
            Buttons.Add(button);
            _defaultButton = button;
        }

        protected override void OnBeginInit()
        {
            if (Buttons.Count == 1 && Buttons[0] == _defaultButton)
            {
                Buttons.Clear();
            }
        }
    }

    /// <summary>Settings of a lookup editor: the rows to list, the field shown and the field that is the value.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _displayMember;
        private string _valueMember;

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
            SetDefaultButton(new EditorButton(ButtonPredefines.Combo));
        }

        public LookUpColumnInfoCollection Columns { get; private set; }
        public SearchMode SearchMode { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value; OnPropertiesChanged(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value; OnPropertiesChanged(); } }
    }

    /// <summary>Settings of a checked combo: its items and the value separator.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            Items.Changed += (sender, e) => OnPropertiesChanged();
            SeparatorChar = ',';
            SetDefaultButton(new EditorButton(ButtonPredefines.Combo));
        }

        public CheckedListBoxItemCollection Items { get; private set; }
        public char SeparatorChar { get; set; }
        public bool IncrementalSearch { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        /// <summary>The values of the checked items, joined by the separator and a space.</summary>
        public object GetCheckedItems()
        {
            return string.Join(SeparatorChar + " ", Items.Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)));
        }

        /// <summary>All items.</summary>
        public CheckedListBoxItemCollection GetItems()
        {
            return Items;
        }
    }

    /// <summary>Options of a check box.</summary>
    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }

    /// <summary>Settings of a check editor; the check box showing them raises CheckedChanged.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public RepositoryItemCheckEdit()
        {
            CheckBoxOptions = new CheckBoxOptions();
        }

        public event EventHandler CheckedChanged;

        public HorzAlignment ContentAlignment { get; set; }
        public CheckBoxOptions CheckBoxOptions { get; private set; }

        /// <summary>Raises CheckedChanged for the check box that changed.</summary>
        internal void RaiseCheckedChanged(object checkBox)
        {
            CheckedChanged?.Invoke(checkBox, EventArgs.Empty);
        }
    }

    /// <summary>Settings of a picture editor.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
    }

    /// <summary>Settings of a token editor: its tokens and how its value holds the chosen ones.</summary>
    public class RepositoryItemTokenEdit : RepositoryItem
    {
        public RepositoryItemTokenEdit()
        {
            Tokens = new TokenEditTokenCollection();
            Tokens.Changed += (sender, e) => OnPropertiesChanged();
            EditValueSeparatorChar = ',';
        }

        public TokenEditTokenCollection Tokens { get; private set; }
        public char EditValueSeparatorChar { get; set; }
        public TokenEditValueType EditValueType { get; set; }
        public TokenEditAutoHeightMode AutoHeightMode { get; set; }
        public int MaxExpandLines { get; set; }

        /// <summary>The values held by an edit value: a list (List) or the separator-joined text of the values (String).</summary>
        internal List<object> SplitValue(object editValue)
        {
            List<object> values = new List<object>();
            if (editValue is string)
            {
                values.AddRange(((string)editValue).Split(EditValueSeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0));
            }
            else if (editValue is IEnumerable)
            {
                values.AddRange(((IEnumerable)editValue).Cast<object>());
            }
            else if (editValue != null)
            {
                values.Add(editValue);
            }
            return values;
        }

        /// <summary>The token of a value (a value given as text matches the token whose value has that text).</summary>
        internal TokenEditToken FindToken(object value)
        {
            return Tokens.FirstOrDefault(t => Equals(t.Value, value) || (value is string && Convert.ToString(t.Value) == (string)value));
        }

        /// <summary>The descriptions of the tokens an edit value holds, joined by the separator.</summary>
        internal string GetDisplayText(object editValue)
        {
            return string.Join(EditValueSeparatorChar + " ", SplitValue(editValue).Select(v => FindToken(v)?.Description ?? Convert.ToString(v)));
        }
    }

    /// <summary>The settings registered with a grid, which owns and disposes them.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
    }
}
