// Stand-in for Janus.Windows.UI.CommandBars (Janus command bars): a command manager keeps the commands and command bars of a
// container control; a command bar is a WinForms ToolStrip and a context menu a ContextMenuStrip, both showing their commands.
// A command on a bar or menu stands for the manager's command of the same key (its text, image, check state); clicking it
// toggles a check command and raises the manager's CommandClick with the manager's command.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
    public enum CommandType { Command, Check, Separator }

    public enum CommandStyle { Default, Text }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    /// <summary>Arguments of CommandClick: the command clicked.</summary>
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(UICommand command) { Command = command; }

        public UICommand Command { get; private set; }
    }

    /// <summary>An ordered list of commands.</summary>
    public class UICommandCollection : Collection<UICommand>
    {
        internal event EventHandler Changed;

        public void AddRange(IEnumerable<UICommand> commands)
        {
            foreach (UICommand command in commands)
            {
                Add(command);
            }
        }

        /// <summary>The command with this key, or null.</summary>
        public UICommand this[string key]
        {
            get
            {
                foreach (UICommand command in this)
                {
                    if (command.Key == key)
                    {
                        return command;
                    }
                }
                return null;
            }
        }

        protected override void InsertItem(int index, UICommand item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A Janus command: what a button or menu item of a bar does and shows.</summary>
    public class UICommand : Component
    {
        private readonly UICommandCollection _commands = new UICommandCollection();
        private InheritableBoolean _checked = InheritableBoolean.Default;
        private InheritableBoolean _enabled = InheritableBoolean.Default;
        private string _text;

        internal event EventHandler StateChanged;

        public UICommand(string key) { Key = key; }

        public UICommand(string key, string text) { Key = key; _text = text; }

        public string Key { get; set; }
        public string Name { get; set; }
        public string ToolTipText { get; set; }
        public Image Image { get; set; }
        public Icon Icon { get; set; }
        public CommandType CommandType { get; set; }
        public CommandStyle CommandStyle { get; set; }
        public Shortcut Shortcut { get; set; }
        public UICommandCollection Commands { get { return _commands; } }

        public string Text
        {
            get { return _text; }
            set { _text = value; OnStateChanged(); }
        }

        /// <summary>The check state as Janus' three-state boolean.</summary>
        public InheritableBoolean Checked
        {
            get { return _checked; }
            set { _checked = value; OnStateChanged(); }
        }

        /// <summary>The check state as a bool (Checked == True).</summary>
        public bool IsChecked
        {
            get { return _checked == InheritableBoolean.True; }
            set { Checked = value ? InheritableBoolean.True : InheritableBoolean.False; }
        }

        /// <summary>Whether the command can be clicked (False disables it).</summary>
        public InheritableBoolean Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnStateChanged(); }
        }

        private void OnStateChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The WinForms items that show these commands of a bar or menu, each standing for the manager's command of its key.</summary>
        internal static ToolStripItem[] CreateItems(UICommandCollection commands, UICommandManager manager)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (UICommand placed in commands)
            {
                UICommand command = manager != null && manager.Commands[placed.Key] != null ? manager.Commands[placed.Key] : placed;
                if (placed.CommandType == CommandType.Separator || command.CommandType == CommandType.Separator)
                {
                    items.Add(new ToolStripSeparator());
                    continue;
                }
                UICommandCollection children = command.Commands.Count > 0 ? command.Commands : placed.Commands;
                ToolStripItem item;
                if (children.Count > 0)
                {
                    ToolStripDropDownButton dropDown = new ToolStripDropDownButton();
                    dropDown.DropDownItems.AddRange(CreateItems(children, manager));
                    item = dropDown;
                }
                else
                {
                    ToolStripButton button = new ToolStripButton();
                    button.Click += (sender, e) =>
                    {
                        if (command.CommandType == CommandType.Check)
                        {
                            command.IsChecked = !command.IsChecked;
                        }
                        if (manager != null)
                        {
                            manager.OnCommandClick(new CommandEventArgs(command));
                        }
                    };
                    item = button;
                }
                EventHandler update = (sender, e) =>
                {
                    item.Text = command.Text ?? placed.Text ?? command.Key;
                    item.ToolTipText = command.ToolTipText;
                    item.Image = command.Image ?? (command.Icon != null ? command.Icon.ToBitmap() : null);
                    item.Enabled = command.Enabled != InheritableBoolean.False;
                    if (item is ToolStripButton)
                    {
                        ((ToolStripButton)item).Checked = command.IsChecked;
                    }
                };
                command.StateChanged += update;
                update(null, EventArgs.Empty);
                items.Add(item);
            }
            return items.ToArray();
        }
    }

    /// <summary>Janus command bar: a WinForms ToolStrip showing its commands.</summary>
    public class UICommandBar : ToolStrip, ISupportInitialize
    {
        private readonly UICommandCollection _commands = new UICommandCollection();
        private UICommandManager _commandManager;

        public UICommandBar()
        {
            _commands.Changed += (sender, e) => Rebuild();
        }

        public UICommandManager CommandManager
        {
            get { return _commandManager; }
            set { _commandManager = value; Rebuild(); }
        }

        public UICommandCollection Commands { get { return _commands; } }
        public string Key { get; set; }
        public CommandStyle CommandsStyle { get; set; }
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public int MergeRowOrder { get; set; }
        public int RowIndex { get; set; }

        /// <summary>Shows the commands again (after the commands or the manager changed).</summary>
        internal void Rebuild()
        {
            Items.Clear();
            Items.AddRange(UICommand.CreateItems(_commands, _commandManager));
        }

        public void BeginInit() { }

        public void EndInit() { Rebuild(); }
    }

    /// <summary>Janus context menu: a WinForms ContextMenuStrip showing its commands.</summary>
    public class UIContextMenu : ContextMenuStrip, ISupportInitialize
    {
        private readonly UICommandCollection _commands = new UICommandCollection();
        private UICommandManager _commandManager;

        public UIContextMenu()
        {
            _commands.Changed += (sender, e) => Rebuild();
        }

        public UICommandManager CommandManager
        {
            get { return _commandManager; }
            set { _commandManager = value; Rebuild(); }
        }

        public UICommandCollection Commands { get { return _commands; } }
        public string Key { get; set; }

        private void Rebuild()
        {
            Items.Clear();
            Items.AddRange(UICommand.CreateItems(_commands, _commandManager));
        }

        public void BeginInit() { }

        public void EndInit() { Rebuild(); }
    }

    /// <summary>Janus rebar: the strip along one edge of the container that holds the command bars.</summary>
    public class UIRebar : Panel, ISupportInitialize
    {
        public UIRebar()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public UICommandManager CommandManager { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>List of command bars (the manager places each new bar on its top rebar).</summary>
    public class UICommandBarCollection : Collection<UICommandBar>
    {
        private readonly UICommandManager _manager;

        internal UICommandBarCollection(UICommandManager manager) { _manager = manager; }

        public void AddRange(IEnumerable<UICommandBar> bars)
        {
            foreach (UICommandBar bar in bars)
            {
                Add(bar);
            }
        }

        protected override void InsertItem(int index, UICommandBar item)
        {
            base.InsertItem(index, item);
            _manager.PlaceBars();
        }
    }

    /// <summary>Janus command manager: keeps the commands, bars and context menus of a container control and raises CommandClick.</summary>
    public class UICommandManager : Component, ISupportInitialize
    {
        private readonly UICommandCollection _commands = new UICommandCollection();
        private readonly UICommandBarCollection _commandBars;
        private readonly List<UIContextMenu> _contextMenus = new List<UIContextMenu>();
        private UIRebar _topRebar;

        public UICommandManager() { _commandBars = new UICommandBarCollection(this); }

        public UICommandManager(IContainer container) : this() { container.Add(this); }

        public event CommandEventHandler CommandClick;

        public UICommandCollection Commands { get { return _commands; } }
        public UICommandBarCollection CommandBars { get { return _commandBars; } }
        public List<UIContextMenu> ContextMenus { get { return _contextMenus; } }
        public UIRebar BottomRebar { get; set; }
        public UIRebar LeftRebar { get; set; }
        public UIRebar RightRebar { get; set; }
        public string BuiltInTextsData { get; set; }
        public ContainerControl ContainerControl { get; set; }
        public Guid Id { get; set; }
        public object Tag { get; set; }

        public UIRebar TopRebar
        {
            get { return _topRebar; }
            set { _topRebar = value; PlaceBars(); }
        }

        /// <summary>Raises CommandClick.</summary>
        protected internal virtual void OnCommandClick(CommandEventArgs e)
        {
            CommandClick?.Invoke(this, e);
        }

        /// <summary>Puts the bars on the top rebar, the last row lowest.</summary>
        internal void PlaceBars()
        {
            if (_topRebar == null)
            {
                return;
            }
            for (int i = _commandBars.Count - 1; i >= 0; i--)
            {
                UICommandBar bar = _commandBars[i];
                bar.CommandManager = this;
                bar.Dock = DockStyle.Top;
                if (bar.Parent != _topRebar)
                {
                    _topRebar.Controls.Add(bar);
                }
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            PlaceBars();
            foreach (UIContextMenu menu in _contextMenus)
            {
                menu.EndInit();
            }
        }
    }
}
