// Stand-in for DevExpress.Utils.Menu (DevExpress' menus): a popup menu keeps its items and is shown as a WinForms
// ContextMenuStrip; clicking an entry raises the item's Click.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>Something that hosts menus (a ribbon or bar manager).</summary>
    public interface IDXMenuManager
    {
    }

    /// <summary>An entry of a menu: its caption and its click handler.</summary>
    public class DXMenuItem
    {
        public DXMenuItem()
        {
            Enabled = true;
        }

        public DXMenuItem(string caption, EventHandler click) : this()
        {
            Caption = caption;
            if (click != null)
            {
                Click += click;
            }
        }

        public event EventHandler Click;

        public string Caption { get; set; }
        public bool Enabled { get; set; }

        /// <summary>Raises Click.</summary>
        internal void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The entries of a menu.</summary>
    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    /// <summary>A popup menu; Show opens it as a ContextMenuStrip when it is enabled and has entries.</summary>
    public class DXPopupMenu : DXMenuItem
    {
        public DXPopupMenu()
        {
            Items = new DXMenuItemCollection();
        }

        public DXMenuItemCollection Items { get; private set; }

        /// <summary>Opens the menu at this point of the control.</summary>
        public void Show(Control control, Point location)
        {
            if (!Enabled || Items.Count == 0)
            {
                return;
            }
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                DXMenuItem entry = item;
                strip.Items.Add(new ToolStripMenuItem(entry.Caption, null, (sender, e) => entry.OnClick()) { Enabled = entry.Enabled });
            }
            strip.Closed += (sender, e) => control.BeginInvoke(new MethodInvoker(strip.Dispose));
            strip.Show(control, location);
        }
    }
}
