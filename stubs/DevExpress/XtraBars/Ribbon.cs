// Stand-in for DevExpress.XtraBars.Ribbon (DevExpress' ribbon): the ribbon keeps its pages, a page its groups, a group its
// item links; the ribbon is a WinForms control showing a tab per page, and on it a box per group holding a ToolStrip of the
// group's items (see XtraBars) over the group's caption. A change of pages, groups or links rebuilds the tabs.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1 }

    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }

    /// <summary>A group of a page: its caption and item links; a change raises Changed.</summary>
    public class RibbonPageGroup : Component
    {
        private string _text;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection();
            ItemLinks.Changed += (sender, e) => OnChanged();
            AllowTextClipping = true;
        }

        public RibbonPageGroup(string text) : this()
        {
            _text = text;
        }

        internal event EventHandler Changed;

        public string Text { get { return _text; } set { _text = value; OnChanged(); } }
        public bool AllowTextClipping { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The groups of a page; a change (or a change of a group) raises Changed.</summary>
    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        internal event EventHandler Changed;

        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            base.InsertItem(index, item);
            item.Changed += OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= OnChanged;
            base.RemoveItem(index);
            OnChanged(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (RibbonPageGroup group in this)
            {
                group.Changed -= OnChanged;
            }
            base.ClearItems();
            OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A page of the ribbon: its caption and groups; a change raises Changed.</summary>
    public class RibbonPage : Component
    {
        private string _text;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection();
            Groups.Changed += (sender, e) => OnChanged();
        }

        public RibbonPage(string text) : this()
        {
            _text = text;
        }

        internal event EventHandler Changed;

        public string Text { get { return _text; } set { _text = value; OnChanged(); } }
        public RibbonPageGroupCollection Groups { get; private set; }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The pages of a ribbon; a change (or a change inside a page) raises Changed.</summary>
    public class RibbonPageCollection : Collection<RibbonPage>
    {
        internal event EventHandler Changed;

        protected override void InsertItem(int index, RibbonPage item)
        {
            base.InsertItem(index, item);
            item.Changed += OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= OnChanged;
            base.RemoveItem(index);
            OnChanged(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (RibbonPage page in this)
            {
                page.Changed -= OnChanged;
            }
            base.ClearItems();
            OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The bar manager of a ribbon.</summary>
    public class RibbonBarManager : BarManager
    {
    }

    /// <summary>The ribbon: a tab per page; on each, a box per group with a ToolStrip of the group's items.</summary>
    public class RibbonControl : Control, IDXMenuManager
    {
        private readonly TabControl _tabs;
        private bool _rebuildQueued;

        public RibbonControl()
        {
            Manager = new RibbonBarManager();
            Pages = new RibbonPageCollection();
            Pages.Changed += OnPagesChanged;
            _tabs = new TabControl { Dock = DockStyle.Fill };
            Controls.Add(_tabs);
            Dock = DockStyle.Top;
            Height = 120;
        }

        public RibbonPageCollection Pages { get; private set; }
        public RibbonBarManager Manager { get; private set; }
        public BarItems Items { get { return Manager.Items; } }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public VertAlignment ItemsVertAlign { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>A change while the ribbon is on screen rebuilds after the current event (an item's click may cause it).</summary>
        private void OnPagesChanged(object sender, EventArgs e)
        {
            if (!IsHandleCreated)
            {
                Rebuild();
            }
            else if (!_rebuildQueued)
            {
                _rebuildQueued = true;
                BeginInvoke(new MethodInvoker(Rebuild));
            }
        }

        /// <summary>A group: its items on a ToolStrip, its caption under them, a line at its right.</summary>
        private static Control CreateGroupView(RibbonPageGroup group)
        {
            ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, AutoSize = true, CanOverflow = false, Location = new Point(0, 0) };
            foreach (BarItemLink link in group.ItemLinks)
            {
                strip.Items.Add(BarItemViews.Create(link, false));
            }
            Label caption = new Label { Text = group.Text, Dock = DockStyle.Bottom, Height = 18, TextAlign = ContentAlignment.MiddleCenter, AutoEllipsis = group.AllowTextClipping };
            Size captionSize = TextRenderer.MeasureText(group.Text ?? string.Empty, caption.Font);
            Panel box = new Panel { Margin = new Padding(0, 0, 4, 0), Padding = new Padding(0, 0, 1, 0), BackColor = SystemColors.ControlDark };
            Panel inner = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.Control };
            inner.Controls.Add(strip);
            inner.Controls.Add(caption);
            box.Controls.Add(inner);
            int width = Math.Max(strip.PreferredSize.Width, group.AllowTextClipping ? 0 : captionSize.Width + 8);
            box.Size = new Size(Math.Max(width, 40) + 1, strip.PreferredSize.Height + caption.Height);
            return box;
        }

        private void Rebuild()
        {
            _rebuildQueued = false;
            int selected = _tabs.SelectedIndex;
            _tabs.SuspendLayout();
            foreach (TabPage old in _tabs.TabPages)
            {
                old.Dispose();
            }
            _tabs.TabPages.Clear();
            foreach (RibbonPage page in Pages)
            {
                TabPage tab = new TabPage(page.Text);
                FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    groups.Controls.Add(CreateGroupView(group));
                }
                tab.Controls.Add(groups);
                _tabs.TabPages.Add(tab);
            }
            if (selected >= 0 && selected < _tabs.TabCount)
            {
                _tabs.SelectedIndex = selected;
            }
            _tabs.ResumeLayout();
        }
    }
}
