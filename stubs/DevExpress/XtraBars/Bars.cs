// Stand-in for DevExpress.XtraBars (DevExpress' bar items and menus): a bar manager keeps its items and hands out item ids;
// an item keeps its caption, image, hint and state and raises ItemClick when clicked; item links place items in ribbon
// groups, sub-menus and popup menus. Wherever a link is shown it is a WinForms ToolStrip item that follows its item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph }

    public enum BarButtonStyle { Default }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Arguments of ItemClick: the item and the link clicked.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    /// <summary>A keyboard shortcut of an item.</summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>Images of an item; a change tells the item.</summary>
    public class BarItemImageOptions
    {
        private readonly BarItem _item;
        private Image _image;
        private SvgImage _svgImage;

        internal BarItemImageOptions(BarItem item) { _item = item; }

        public Image Image { get { return _image; } set { _image = value; _item.OnChanged(); } }
        public SvgImage SvgImage { get { return _svgImage; } set { _svgImage = value; _item.OnChanged(); } }
    }

    /// <summary>An item of bars, ribbons and menus; a change raises Changed, a click ItemClick.</summary>
    public abstract class BarItem : Component
    {
        private string _caption;
        private string _hint;
        private bool _enabled = true;
        private BarItemPaintStyle _paintStyle;
        private RibbonItemStyles _ribbonStyle;
        private SuperToolTip _superTip;
        private BarShortcut _itemShortcut;

        protected BarItem()
        {
            ImageOptions = new BarItemImageOptions(this);
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raised when something shown of the item changes.</summary>
        internal event EventHandler Changed;

        public int Id { get; set; }
        public BarManager Manager { get; set; }
        public BarItemImageOptions ImageOptions { get; private set; }
        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public string Hint { get { return _hint; } set { _hint = value; OnChanged(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
        public BarItemPaintStyle PaintStyle { get { return _paintStyle; } set { _paintStyle = value; OnChanged(); } }
        public RibbonItemStyles RibbonStyle { get { return _ribbonStyle; } set { _ribbonStyle = value; OnChanged(); } }
        public BarShortcut ItemShortcut { get { return _itemShortcut; } set { _itemShortcut = value; OnChanged(); } }

        public SuperToolTip SuperTip
        {
            get { return _superTip; }
            set
            {
                if (_superTip != null)
                {
                    _superTip.Changed -= OnSuperTipChanged;
                }
                _superTip = value;
                if (_superTip != null)
                {
                    _superTip.Changed += OnSuperTipChanged;
                }
                OnChanged();
            }
        }

        /// <summary>The tool tip shown: the super tool tip's lines, else the hint.</summary>
        internal string ToolTipText { get { return _superTip != null ? _superTip.ToString() : _hint; } }

        /// <summary>Clicks the item through the link (when enabled): raises ItemClick.</summary>
        internal void PerformClick(BarItemLink link)
        {
            if (_enabled)
            {
                OnClick(link);
            }
        }

        protected virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void OnSuperTipChanged(object sender, EventArgs e)
        {
            OnChanged();
        }
    }

    /// <summary>A button; with a popup menu as DropDownControl it also drops the menu down.</summary>
    public class BarButtonItem : BarItem
    {
        private PopupControl _dropDownControl;

        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption) : this(manager, caption, -1)
        {
        }

        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption, imageIndex, null)
        {
        }

        public BarButtonItem(BarManager manager, string caption, int imageIndex, BarShortcut shortcut)
        {
            Caption = caption;
            ImageIndex = imageIndex;
            ItemShortcut = shortcut;
            manager?.Items.Add(this);
        }

        public BarButtonStyle ButtonStyle { get; set; }
        public int ImageIndex { get; set; }
        public PopupControl DropDownControl { get { return _dropDownControl; } set { _dropDownControl = value; OnChanged(); } }
    }

    /// <summary>An item with a check state; a click toggles it before ItemClick.</summary>
    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public BarCheckItem(BarManager manager, bool check)
        {
            _checked = check;
            manager?.Items.Add(this);
        }

        public bool Checked { get { return _checked; } set { _checked = value; OnChanged(); } }

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }
    }

    /// <summary>A sub-menu: an item whose links drop down.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection();
        }

        public BarSubItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            manager?.Items.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    /// <summary>An item showing an editor (a check box for check settings, else a text box) of EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem _edit;
        private object _editValue;

        public RepositoryItem Edit { get { return _edit; } set { _edit = value; OnChanged(); } }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (!Equals(_editValue, value))
                {
                    _editValue = value;
                    OnChanged();
                }
            }
        }
    }

    /// <summary>A place where an item is shown.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    /// <summary>The links of a group or menu, in order; a change raises Changed.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> _links = new List<BarItemLink>();

        internal event EventHandler Changed;

        public int Count { get { return _links.Count; } }

        /// <summary>Shows the item at the end.</summary>
        public BarItemLink Add(BarItem item)
        {
            return Insert(_links.Count, item);
        }

        /// <summary>Shows the item at this position.</summary>
        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            _links.Insert(index, link);
            OnChanged();
            return link;
        }

        public void RemoveAt(int index)
        {
            _links.RemoveAt(index);
            OnChanged();
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return _links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The items of a manager.</summary>
    public class BarItems : Collection<BarItem>
    {
        private readonly BarManager _manager;

        internal BarItems(BarManager manager) { _manager = manager; }

        /// <summary>Creates a check item of this manager.</summary>
        public BarCheckItem CreateCheckItem(string caption, bool check)
        {
            BarCheckItem item = new BarCheckItem(_manager, check) { Caption = caption };
            return item;
        }

        protected override void InsertItem(int index, BarItem item)
        {
            item.Manager = _manager;
            base.InsertItem(index, item);
        }
    }

    /// <summary>Keeps the items of bars and menus and hands out their ids.</summary>
    public class BarManager : Component, IDXMenuManager
    {
        private int _maxItemId;

        public BarManager()
        {
            Items = new BarItems(this);
        }

        public BarItems Items { get; private set; }

        /// <summary>An id no item of this manager has had yet.</summary>
        public int GetNewItemId()
        {
            _maxItemId = Math.Max(_maxItemId, Items.Count == 0 ? 0 : Items.Max(i => i.Id) + 1);
            return _maxItemId++;
        }
    }

    /// <summary>A control that drops down from an item.</summary>
    public abstract class PopupControl : Component
    {
    }

    /// <summary>A popup menu of item links (an item with it as DropDownControl drops it down).</summary>
    public class PopupMenu : PopupControl
    {
        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    /// <summary>Shows item links as WinForms ToolStrip items that follow their items.</summary>
    internal static class BarItemViews
    {
        /// <summary>Replaces the items with those of the links (as menu entries).</summary>
        public static void Fill(ToolStripItemCollection items, BarItemLinkCollection links)
        {
            foreach (ToolStripItem old in items.Cast<ToolStripItem>().ToList())
            {
                old.Dispose();
            }
            items.Clear();
            foreach (BarItemLink link in links)
            {
                items.Add(Create(link, true));
            }
        }

        /// <summary>The ToolStrip item for a link: on a bar (inMenu false) or in a menu.</summary>
        public static ToolStripItem Create(BarItemLink link, bool inMenu)
        {
            BarItem item = link.Item;
            ToolStripItem view;
            BarSubItem subItem = item as BarSubItem;
            BarButtonItem button = item as BarButtonItem;
            BarEditItem editItem = item as BarEditItem;
            PopupMenu dropDown = button?.DropDownControl as PopupMenu;
            if (subItem != null || dropDown != null)
            {
                BarItemLinkCollection links = subItem != null ? subItem.ItemLinks : dropDown.ItemLinks;
                ToolStripDropDownItem dropDownView = inMenu ? new ToolStripMenuItem()
                    : subItem != null ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripSplitButton();
                dropDownView.DropDownItems.Add(new ToolStripSeparator());
                dropDownView.DropDownOpening += (sender, e) => Fill(dropDownView.DropDownItems, links);
                if (subItem == null)
                {
                    ToolStripSplitButton split = dropDownView as ToolStripSplitButton;
                    if (split != null)
                    {
                        split.ButtonClick += (sender, e) => item.PerformClick(link);
                    }
                }
                view = dropDownView;
            }
            else if (editItem != null && !inMenu)
            {
                view = CreateEditView(editItem);
            }
            else
            {
                view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                view.Click += (sender, e) => item.PerformClick(link);
            }
            EventHandler apply = (sender, e) => Apply(item, view);
            item.Changed += apply;
            view.Disposed += (sender, e) => item.Changed -= apply;
            Apply(item, view);
            return view;
        }

        /// <summary>A check box (check settings) or a text box showing the edit item's value; a change sets EditValue.</summary>
        private static ToolStripItem CreateEditView(BarEditItem item)
        {
            RepositoryItemCheckEdit checkEdit = item.Edit as RepositoryItemCheckEdit;
            if (checkEdit != null)
            {
                CheckBox checkBox = new CheckBox { AutoSize = true };
                checkBox.CheckedChanged += (sender, e) =>
                {
                    item.EditValue = checkBox.Checked;
                    checkEdit.RaiseCheckedChanged(checkBox);
                };
                return new ToolStripControlHost(checkBox);
            }
            ToolStripTextBox textBox = new ToolStripTextBox();
            textBox.TextChanged += (sender, e) => item.EditValue = textBox.Text;
            return textBox;
        }

        private static void Apply(BarItem item, ToolStripItem view)
        {
            view.Enabled = item.Enabled;
            view.ToolTipText = item.ToolTipText;
            BarEditItem editItem = item as BarEditItem;
            ToolStripControlHost host = view as ToolStripControlHost;
            if (editItem != null && host != null)
            {
                host.Control.Text = item.Caption;
                CheckBox checkBox = host.Control as CheckBox;
                if (checkBox != null)
                {
                    checkBox.Checked = editItem.EditValue is bool && (bool)editItem.EditValue;
                }
                else if (host is ToolStripTextBox && host.Text != Convert.ToString(editItem.EditValue))
                {
                    host.Text = Convert.ToString(editItem.EditValue);
                }
                return;
            }
            view.Text = item.Caption;
            view.Image = item.ImageOptions.Image;
            view.DisplayStyle = view.Image != null && item.PaintStyle != BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            view.TextImageRelation = (item.RibbonStyle & RibbonItemStyles.Large) != 0 ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            ToolStripMenuItem menuItem = view as ToolStripMenuItem;
            if (menuItem != null && item.ItemShortcut != null && ToolStripManager.IsValidShortcut(item.ItemShortcut.Key))
            {
                menuItem.ShortcutKeys = item.ItemShortcut.Key;
            }
            ToolStripButton toolButton = view as ToolStripButton;
            BarCheckItem checkItem = item as BarCheckItem;
            if (checkItem != null)
            {
                if (toolButton != null)
                {
                    toolButton.Checked = checkItem.Checked;
                }
                if (menuItem != null)
                {
                    menuItem.Checked = checkItem.Checked;
                }
            }
        }
    }
}
