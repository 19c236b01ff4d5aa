// Stand-in for DevExpress.XtraBars.Navigation (DevExpress' accordion and navigation pages): the accordion is a WinForms control
// that paints its elements as rows (a group's children, indented, below it while it is expanded); clicking a row raises the
// element's Click and opens or closes a group. Each row is painted by the default parts of CustomDrawElementEventArgs
// (background, expand button, image, context buttons, text).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Default, Group, Item }

    /// <summary>The appearances of an element's states.</summary>
    public class AccordionControlElementAppearances
    {
        public AccordionControlElementAppearances()
        {
            Normal = new AppearanceObject();
        }

        public AppearanceObject Normal { get; private set; }
    }

    /// <summary>An element of the accordion: a group (which holds elements and opens) or an item.</summary>
    public class AccordionControlElement
    {
        private bool _expanded;
        private bool _visible = true;
        private string _text;

        public AccordionControlElement()
        {
            Elements = new AccordionControlElementCollection(this);
            Appearance = new AccordionControlElementAppearances();
            Appearance.Normal.Changed += (sender, e) => Control?.RefreshElements();
        }

        public event EventHandler Click;

        public string Name { get; set; }
        public ElementStyle Style { get; set; }
        public AccordionControlElementCollection Elements { get; private set; }
        public AccordionControlElementAppearances Appearance { get; private set; }
        public string Text { get { return _text; } set { _text = value; Control?.RefreshElements(); } }
        public bool Expanded { get { return _expanded; } set { _expanded = value; Control?.RefreshElements(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Control?.RefreshElements(); } }

        /// <summary>The group holding this element (null at the top).</summary>
        internal AccordionControlElement OwnerElement { get; set; }

        /// <summary>The depth: 0 at the top.</summary>
        public int Level { get { return OwnerElement == null ? 0 : OwnerElement.Level + 1; } }

        /// <summary>The accordion showing the element.</summary>
        internal AccordionControl Control { get { return OwnerElement != null ? OwnerElement.Control : _control; } set { _control = value; } }

        private AccordionControl _control;

        internal void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The elements of the accordion or of a group.</summary>
    public class AccordionControlElementCollection : Collection<AccordionControlElement>
    {
        private readonly AccordionControlElement _ownerElement;
        private readonly AccordionControl _control;

        internal AccordionControlElementCollection(AccordionControlElement ownerElement) { _ownerElement = ownerElement; }

        internal AccordionControlElementCollection(AccordionControl control) { _control = control; }

        private AccordionControl Control { get { return _control ?? _ownerElement.Control; } }

        protected override void InsertItem(int index, AccordionControlElement item)
        {
            item.OwnerElement = _ownerElement;
            item.Control = _control;
            base.InsertItem(index, item);
            Control?.RefreshElements();
        }

        protected override void RemoveItem(int index)
        {
            this[index].OwnerElement = null;
            this[index].Control = null;
            base.RemoveItem(index);
            Control?.RefreshElements();
        }

        protected override void ClearItems()
        {
            foreach (AccordionControlElement element in this)
            {
                element.OwnerElement = null;
                element.Control = null;
            }
            base.ClearItems();
            Control?.RefreshElements();
        }
    }

    /// <summary>Painting information of the accordion.</summary>
    public class AccordionControlViewInfo
    {
        internal AccordionControlViewInfo(AccordionControl control) { LookAndFeel = control.LookAndFeel; }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    /// <summary>Painting information of an element: the element, the accordion's information and the row's bounds.</summary>
    public class AccordionElementBaseViewInfo : ObjectInfoArgs
    {
        internal AccordionElementBaseViewInfo(AccordionControlElement element, AccordionControlViewInfo controlInfo, Rectangle headerBounds)
        {
            Element = element;
            ControlInfo = controlInfo;
            HeaderBounds = headerBounds;
            Bounds = headerBounds;
        }

        public AccordionControlElement Element { get; private set; }
        public AccordionControlViewInfo ControlInfo { get; private set; }
        public Rectangle HeaderBounds { get; private set; }
    }

    /// <summary>The painting of a row: the surface, the element's information, and the default parts to paint.</summary>
    public class CustomDrawElementEventArgs : EventArgs
    {
        private readonly AccordionControl _control;

        internal CustomDrawElementEventArgs(AccordionControl control, GraphicsCache cache, AccordionElementBaseViewInfo objectInfo)
        {
            _control = control;
            Cache = cache;
            ObjectInfo = objectInfo;
        }

        public GraphicsCache Cache { get; private set; }
        public AccordionElementBaseViewInfo ObjectInfo { get; private set; }
        public bool Handled { get; set; }

        /// <summary>Fills the row with the element's background colour (and its border colour when it has one).</summary>
        public void DrawHeaderBackground()
        {
            AppearanceObject appearance = ObjectInfo.Element.Appearance.Normal;
            Color back = appearance.Options.UseBackColor ? appearance.BackColor
                : ObjectInfo.Element.Style == ElementStyle.Group ? SystemColors.ControlLight : _control.BackColor;
            using (SolidBrush brush = new SolidBrush(back))
            {
                Cache.Graphics.FillRectangle(brush, ObjectInfo.HeaderBounds);
            }
            if (!appearance.BorderColor.IsEmpty)
            {
                using (Pen pen = new Pen(appearance.BorderColor))
                {
                    Rectangle r = ObjectInfo.HeaderBounds;
                    Cache.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }
        }

        /// <summary>A group with elements shows a triangle at its right: down when open, right when closed.</summary>
        public void DrawExpandCollapseButton()
        {
            AccordionControlElement element = ObjectInfo.Element;
            if (element.Style != ElementStyle.Group || element.Elements.Count == 0)
            {
                return;
            }
            Rectangle r = ObjectInfo.HeaderBounds;
            int x = r.Right - 16;
            int y = r.Top + r.Height / 2;
            Point[] triangle = element.Expanded
                ? new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) }
                : new[] { new Point(x - 2, y - 4), new Point(x - 2, y + 4), new Point(x + 3, y) };
            Cache.Graphics.FillPolygon(SystemBrushes.ControlText, triangle);
        }

        /// <summary>The element's image: the elements here carry none, so there is nothing to paint.</summary>
        public void DrawImage()
        {
        }

        /// <summary>The element's context buttons: the elements here carry none, so there is nothing to paint.</summary>
        public void DrawContextButtons()
        {
        }

        /// <summary>The element's text, indented by its level, in its font.</summary>
        public void DrawText()
        {
            AccordionControlElement element = ObjectInfo.Element;
            Rectangle r = ObjectInfo.HeaderBounds;
            Rectangle text = new Rectangle(r.X + 8 + 16 * element.Level, r.Y, r.Width - 32 - 16 * element.Level, r.Height);
            Font font = element.Appearance.Normal.Font ?? _control.Font;
            TextRenderer.DrawText(Cache.Graphics, element.Text, font, text, _control.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>The accordion: its visible elements as rows, a group's elements below it while it is open.</summary>
    public class AccordionControl : Control
    {
        private const int GroupHeight = 28;
        private const int ItemHeight = 24;
        private readonly List<AccordionElementBaseViewInfo> _rows = new List<AccordionElementBaseViewInfo>();

        public AccordionControl()
        {
            Elements = new AccordionControlElementCollection(this);
            LookAndFeel = new UserLookAndFeel();
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
        }

        public AccordionControlElementCollection Elements { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        /// <summary>Closes a group.</summary>
        public void CollapseElement(AccordionControlElement element)
        {
            element.Expanded = false;
        }

        /// <summary>Lays the rows out again and repaints.</summary>
        internal void RefreshElements()
        {
            _rows.Clear();
            AccordionControlViewInfo info = new AccordionControlViewInfo(this);
            int y = 0;
            AddRows(Elements, info, ref y);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshElements();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GraphicsCache cache = new GraphicsCache(e.Graphics);
            foreach (AccordionElementBaseViewInfo row in _rows)
            {
                CustomDrawElementEventArgs args = new CustomDrawElementEventArgs(this, cache, row);
                args.DrawHeaderBackground();
                args.DrawExpandCollapseButton();
                args.DrawImage();
                args.DrawContextButtons();
                args.DrawText();
            }
        }

        /// <summary>A click on a row raises the element's Click, then opens or closes a group.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            AccordionElementBaseViewInfo row = _rows.Find(r => r.HeaderBounds.Contains(e.Location));
            if (row != null)
            {
                row.Element.OnClick();
                if (row.Element.Style == ElementStyle.Group)
                {
                    row.Element.Expanded = !row.Element.Expanded;
                }
            }
        }

        private void AddRows(AccordionControlElementCollection elements, AccordionControlViewInfo info, ref int y)
        {
            foreach (AccordionControlElement element in elements)
            {
                if (!element.Visible)
                {
                    continue;
                }
                int height = element.Style == ElementStyle.Group ? GroupHeight : ItemHeight;
                _rows.Add(new AccordionElementBaseViewInfo(element, info, new Rectangle(0, y, ClientSize.Width, height)));
                y += height;
                if (element.Style == ElementStyle.Group && element.Expanded)
                {
                    AddRows(element.Elements, info, ref y);
                }
            }
        }
    }

    /// <summary>A page of a navigation frame: a WinForms Panel.</summary>
    public class NavigationPage : Panel
    {
    }
}
