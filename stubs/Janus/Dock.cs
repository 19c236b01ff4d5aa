// Stand-in for Janus.Windows.UI.Dock (Janus docking panels): a panel is a WinForms Panel that shows its inner container; the
// panel manager keeps its panels and docks each one as its dock-panel info says.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
    public enum PanelDockStyle { Left, Right, Top, Fill }

    public enum PanelVisualStyle { Standard, MediumKit, Office2007 }

    /// <summary>Settings the manager gives every panel.</summary>
    public class PanelSettings
    {
        public bool AutoHideButtonVisible { get; set; }
        public bool BorderPanel { get; set; }
        public bool CaptionVisible { get; set; }
        public bool CloseButtonVisible { get; set; }
    }

    /// <summary>The client area of a UIPanel: a WinForms Panel.</summary>
    public class UIPanelInnerContainer : Panel
    {
    }

    /// <summary>Janus dock panel: a WinForms Panel holding its inner container.</summary>
    public class UIPanel : Panel, ISupportInitialize
    {
        private UIPanelInnerContainer _innerContainer;

        public Guid Id { get; set; }

        public UIPanelInnerContainer InnerContainer
        {
            get { return _innerContainer; }
            set
            {
                if (_innerContainer != null)
                {
                    Controls.Remove(_innerContainer);
                }
                _innerContainer = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    Controls.Add(value);
                }
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>Janus panel manager: keeps the panels of its container control and docks them.</summary>
    public class UIPanelManager : Component, ISupportInitialize
    {
        private readonly List<UIPanel> _panels = new List<UIPanel>();
        private readonly PanelSettings _defaultPanelSettings = new PanelSettings();

        public UIPanelManager(IContainer container) { container.Add(this); }

        public Color BackColorGradientAutoHideStrip { get; set; }
        public bool AllowPanelDrag { get; set; }
        public bool AllowPanelDrop { get; set; }
        public ContainerControl ContainerControl { get; set; }
        public object Tag { get; set; }
        public PanelSettings DefaultPanelSettings { get { return _defaultPanelSettings; } }
        public List<UIPanel> Panels { get { return _panels; } }

        public void BeginPanelInfo() { }

        public void EndPanelInfo() { }

        /// <summary>Docks the panel with this id.</summary>
        public void AddDockPanelInfo(Guid id, PanelDockStyle dockStyle, Size size, bool visible)
        {
            foreach (UIPanel panel in _panels)
            {
                if (panel.Id == id)
                {
                    panel.Dock = dockStyle == PanelDockStyle.Fill ? DockStyle.Fill : dockStyle == PanelDockStyle.Left ? DockStyle.Left : dockStyle == PanelDockStyle.Right ? DockStyle.Right : dockStyle == PanelDockStyle.Top ? DockStyle.Top : DockStyle.Bottom;
                    panel.Visible = visible;
                }
            }
        }

        /// <summary>Where a panel goes when it floats (panels do not float in this stand-in).</summary>
        public void AddFloatingPanelInfo(Guid id, Point location, Size size, bool visible) { }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
