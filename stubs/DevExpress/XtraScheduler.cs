// Stand-in for DevExpress.XtraScheduler and DevExpress.Schedule (DevExpress' scheduler): the scheduler control is a WinForms
// control painting the days of its active view (from the date it was sent to) as columns and the resources of its resource
// categories as rows, holidays of its work days shaded with their names; a right click (selecting the cell under the pointer
// when SelectOnRightClick is set) raises PopupMenuShowing with an empty menu and shows the menu the handler leaves. The
// data storage keeps resources. Appointments are not drawn here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Schedule;
using DevExpress.Utils.Menu;

namespace DevExpress.Schedule
{
    /// <summary>A rule of the work calendar.</summary>
    public abstract class WorkDay
    {
    }

    /// <summary>A holiday: a date and its name.</summary>
    public class Holiday : WorkDay
    {
        public Holiday(DateTime date, string displayName)
        {
            Date = date.Date;
            DisplayName = displayName;
        }

        public DateTime Date { get; private set; }
        public string DisplayName { get; private set; }
    }
}

namespace DevExpress.XtraScheduler
{
    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek, FullWeek, Gantt, Agenda }

    public enum UsedAppointmentType { None }

    public enum ResourceDisplayStyle { Default }

    /// <summary>An object bound to a data row.</summary>
    public interface IPersistentObject
    {
        object RowHandle { get; }
    }

    /// <summary>An appointment of the scheduler.</summary>
    public interface Appointment : IPersistentObject
    {
    }

    /// <summary>A resource (a person, a room...): id, parent resource id and caption.</summary>
    public class Resource
    {
        public Resource(object id, string caption)
        {
            Id = id;
            Caption = caption;
        }

        public object Id { get; set; }
        public object ParentId { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>The resources of a storage.</summary>
    public class ResourceCollection : Collection<Resource>
    {
    }

    /// <summary>The resource part of a data storage.</summary>
    public class ResourceStorage
    {
        internal ResourceStorage()
        {
            Items = new ResourceCollection();
        }

        public ResourceCollection Items { get; private set; }
    }

    /// <summary>The scheduler's data: its resources.</summary>
    public class SchedulerDataStorage : Component
    {
        public SchedulerDataStorage()
        {
            Resources = new ResourceStorage();
        }

        public ResourceStorage Resources { get; private set; }
    }

    /// <summary>A group of resources shown together, with a caption.</summary>
    public class ResourceCategory
    {
        public ResourceCategory(IEnumerable<Resource> resources)
        {
            Resources = resources.ToList();
        }

        public List<Resource> Resources { get; private set; }
        public string Caption { get; set; }
    }

    /// <summary>The resource categories of a scheduler; a change repaints it.</summary>
    public class ResourceCategoryCollection : Collection<ResourceCategory>
    {
        private readonly Control _owner;

        internal ResourceCategoryCollection(Control owner) { _owner = owner; }

        protected override void InsertItem(int index, ResourceCategory item) { base.InsertItem(index, item); _owner.Invalidate(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); _owner.Invalidate(); }

        protected override void ClearItems() { base.ClearItems(); _owner.Invalidate(); }
    }

    /// <summary>The work calendar of a scheduler (holidays...); a change repaints it, once after EndUpdate inside BeginUpdate.</summary>
    public class WorkDaysCollection : Collection<WorkDay>
    {
        private readonly Control _owner;
        private int _updateCount;

        internal WorkDaysCollection(Control owner) { _owner = owner; }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                _owner.Invalidate();
            }
        }

        protected override void InsertItem(int index, WorkDay item) { base.InsertItem(index, item); Changed(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }

        protected override void ClearItems() { base.ClearItems(); Changed(); }

        private void Changed()
        {
            if (_updateCount == 0)
            {
                _owner.Invalidate();
            }
        }
    }

    public class SchedulerOptionsBehavior
    {
        public bool SelectOnRightClick { get; set; }
    }

    public class SchedulerOptionsCustomization
    {
        public UsedAppointmentType AllowAppointmentDrag { get; set; }
        public UsedAppointmentType AllowAppointmentResize { get; set; }
        public UsedAppointmentType AllowAppointmentDragBetweenResources { get; set; }
    }

    public class SchedulerOptionsFlyout
    {
        public bool SubjectAutoHeight { get; set; }
    }

    public class ResourceCategoriesOptions
    {
        public ResourceDisplayStyle ResourceDisplayStyle { get; set; }
    }

    public class SchedulerOptionsView
    {
        public SchedulerOptionsView()
        {
            ResourceCategories = new ResourceCategoriesOptions();
        }

        public ResourceCategoriesOptions ResourceCategories { get; private set; }
    }

    /// <summary>A view of the scheduler: its type and the number of days it shows.</summary>
    public class SchedulerViewBase
    {
        internal SchedulerViewBase(SchedulerViewType type, int days)
        {
            Type = type;
            Days = days;
        }

        public bool Enabled { get; set; }
        public SchedulerViewType Type { get; private set; }

        /// <summary>The number of days the view shows.</summary>
        internal int Days { get; private set; }
    }

    /// <summary>The views of a scheduler.</summary>
    public class SchedulerViewRepository
    {
        internal SchedulerViewRepository()
        {
            DayView = new SchedulerViewBase(SchedulerViewType.Day, 1);
            WorkWeekView = new SchedulerViewBase(SchedulerViewType.WorkWeek, 5);
            WeekView = new SchedulerViewBase(SchedulerViewType.Week, 7);
            FullWeekView = new SchedulerViewBase(SchedulerViewType.FullWeek, 7);
            MonthView = new SchedulerViewBase(SchedulerViewType.Month, 35);
            TimelineView = new SchedulerViewBase(SchedulerViewType.Timeline, 14);
            GanttView = new SchedulerViewBase(SchedulerViewType.Gantt, 14);
            AgendaView = new SchedulerViewBase(SchedulerViewType.Agenda, 7);
        }

        public SchedulerViewBase DayView { get; private set; }
        public SchedulerViewBase WorkWeekView { get; private set; }
        public SchedulerViewBase WeekView { get; private set; }
        public SchedulerViewBase FullWeekView { get; private set; }
        public SchedulerViewBase MonthView { get; private set; }
        public SchedulerViewBase TimelineView { get; private set; }
        public SchedulerViewBase GanttView { get; private set; }
        public SchedulerViewBase AgendaView { get; private set; }

        internal IEnumerable<SchedulerViewBase> All
        {
            get { return new[] { DayView, WorkWeekView, WeekView, FullWeekView, MonthView, TimelineView, GanttView, AgendaView }; }
        }
    }

    /// <summary>The scheduler's popup menu.</summary>
    public class SchedulerPopupMenu : DXPopupMenu
    {
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>Arguments of PopupMenuShowing: the menu about to open (the handler may change it).</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(SchedulerPopupMenu menu)
        {
            Menu = menu;
        }

        public SchedulerPopupMenu Menu { get; set; }
    }

    /// <summary>The scheduler: the days of the active view as columns, the category resources as rows.</summary>
    public class SchedulerControl : Control
    {
        private const int HeaderHeight = 48;
        private const int ResourceWidth = 110;
        private const int RowHeight = 40;
        private DateTime _start = DateTime.Today;
        private SchedulerViewType _activeViewType = SchedulerViewType.Day;
        private DateTime? _selectedDay;
        private Resource _selectedResource;

        public SchedulerControl()
        {
            OptionsBehavior = new SchedulerOptionsBehavior();
            OptionsCustomization = new SchedulerOptionsCustomization();
            OptionsFlyout = new SchedulerOptionsFlyout();
            OptionsView = new SchedulerOptionsView();
            Views = new SchedulerViewRepository();
            ResourceCategories = new ResourceCategoryCollection(this);
            WorkDays = new WorkDaysCollection(this);
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public IDXMenuManager MenuManager { get; set; }
        public SchedulerOptionsBehavior OptionsBehavior { get; private set; }
        public SchedulerOptionsCustomization OptionsCustomization { get; private set; }
        public SchedulerOptionsFlyout OptionsFlyout { get; private set; }
        public SchedulerOptionsView OptionsView { get; private set; }
        public SchedulerViewRepository Views { get; private set; }
        public ResourceCategoryCollection ResourceCategories { get; private set; }
        public WorkDaysCollection WorkDays { get; private set; }

        public SchedulerViewType ActiveViewType
        {
            get { return _activeViewType; }
            set
            {
                _activeViewType = value;
                Invalidate();
            }
        }

        /// <summary>Shows the days of the active view from this date.</summary>
        public void GoToDate(DateTime date)
        {
            _start = date.Date;
            Invalidate();
        }

        private SchedulerViewBase ActiveView { get { return Views.All.First(v => v.Type == _activeViewType); } }

        /// <summary>The rows: the resources of the categories (one unnamed row when there are none).</summary>
        private List<Resource> RowResources
        {
            get
            {
                List<Resource> resources = ResourceCategories.SelectMany(c => c.Resources).Distinct().ToList();
                if (resources.Count == 0)
                {
                    resources.Add(null);
                }
                return resources;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int days = ActiveView.Days;
            float dayWidth = Math.Max(1f, (ClientSize.Width - ResourceWidth) / (float)days);
            List<Resource> resources = RowResources;
            Dictionary<DateTime, string> holidays = WorkDays.OfType<Holiday>().GroupBy(h => h.Date).ToDictionary(h => h.Key, h => string.Join(", ", h.Select(x => x.DisplayName)));
            for (int d = 0; d < days; d++)
            {
                DateTime day = _start.AddDays(d);
                RectangleF column = new RectangleF(ResourceWidth + d * dayWidth, 0, dayWidth, HeaderHeight + resources.Count * RowHeight);
                string holiday;
                if (holidays.TryGetValue(day, out holiday))
                {
                    g.FillRectangle(Brushes.MistyRose, column);
                }
                if (_selectedDay == day)
                {
                    int row = resources.IndexOf(_selectedResource);
                    g.FillRectangle(SystemBrushes.Highlight, column.X, HeaderHeight + Math.Max(0, row) * RowHeight, dayWidth, RowHeight);
                }
                g.DrawRectangle(SystemPens.ControlDark, column.X, column.Y, column.Width, column.Height);
                string header = day.ToString("ddd dd/MM") + (holiday != null ? Environment.NewLine + holiday : string.Empty);
                TextRenderer.DrawText(g, header, Font, Rectangle.Round(new RectangleF(column.X, 0, dayWidth, HeaderHeight)), ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            for (int r = 0; r < resources.Count; r++)
            {
                Rectangle cell = new Rectangle(0, HeaderHeight + r * RowHeight, ClientSize.Width, RowHeight);
                g.DrawLine(SystemPens.ControlDark, cell.Left, cell.Bottom, cell.Right, cell.Bottom);
                TextRenderer.DrawText(g, resources[r]?.Caption ?? string.Empty, Font, new Rectangle(4, cell.Y, ResourceWidth - 8, RowHeight), ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>A right click selects the cell under the pointer (SelectOnRightClick), then opens the popup menu.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (OptionsBehavior.SelectOnRightClick && e.X >= ResourceWidth && e.Y >= HeaderHeight)
            {
                float dayWidth = Math.Max(1f, (ClientSize.Width - ResourceWidth) / (float)ActiveView.Days);
                List<Resource> resources = RowResources;
                int row = (e.Y - HeaderHeight) / RowHeight;
                if (row < resources.Count)
                {
                    _selectedDay = _start.AddDays((int)((e.X - ResourceWidth) / dayWidth));
                    _selectedResource = resources[row];
                    Invalidate();
                }
            }
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(new SchedulerPopupMenu());
            PopupMenuShowing?.Invoke(this, args);
            args.Menu?.Show(this, e.Location);
        }
    }
}
