/*
 * Extends the DevExpress scheduler with a fixed read-only setup, resource categories built from a
 * data storage, and holiday entries kept in WorkDays under a code string. DefautConfig links the
 * ribbon as menu manager, turns off drag and resize, opens the Timeline view at today and blanks
 * the built-in popup menu. Holidays added by AddVacanceOuJoursFeries with a code are removed later
 * by RemoveVacanceOuJoursFeries with that same code; both edits are batched between BeginUpdate
 * and EndUpdate.
 */
using DevExpress.XtraScheduler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GARDETOR.Common.UI.V3
{
    public class BravavelSchedulerControl : SchedulerControl
    {
        private IContainer components;

        public BravavelSchedulerControl()
        {
            this.InitializeComponent();
        }

        public BravavelSchedulerControl(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Configuration par défaut du control
        /// </summary>
        /// <param name="ribbonControl">Ribbon associé au control</param>
        public void DefautConfig(BravavelRibbonControl ribbonControl)
        {
            // The direct cast throws if the ribbon does not implement IDXMenuManager.
            this.MenuManager = (DevExpress.Utils.Menu.IDXMenuManager)ribbonControl;
            this.OptionsView.ResourceCategories.ResourceDisplayStyle = ResourceDisplayStyle.Default;
            this.OptionsFlyout.SubjectAutoHeight = true;
            this.OptionsCustomization.AllowAppointmentDrag = UsedAppointmentType.None;
            this.OptionsCustomization.AllowAppointmentResize = UsedAppointmentType.None;
            this.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.None;
            this.Views.DayView.Enabled = true;
            this.Views.WorkWeekView.Enabled = true;
            this.Views.FullWeekView.Enabled = true;
            this.Views.MonthView.Enabled = true;
            this.Views.TimelineView.Enabled = true;
            this.Views.GanttView.Enabled = false;
            this.Views.AgendaView.Enabled = false;
            this.OptionsBehavior.SelectOnRightClick = true;
            this.ActiveViewType = SchedulerViewType.Timeline;
            this.GoToDate(DateTime.Now);
            // Detaching before attaching keeps the handler from running twice when DefautConfig is
            // called more than once.
            this.PopupMenuShowing -= BravavelSchedulerControl_PopupMenuShowing;
            this.PopupMenuShowing += BravavelSchedulerControl_PopupMenuShowing;
        }

        private void BravavelSchedulerControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Clearing the items and disabling the menu hides the scheduler's own right-click
            // menu, while SelectOnRightClick still selects the cell.
            e.Menu.Items.Clear();
            e.Menu.Enabled = false;
        }

        public void SetUniqueCategoryForRessources(SchedulerDataStorage schedulerDataStorage)
        {
            // Resources are grouped by their parent, or by themselves when they have no parent: A
            // (no parent), B (parent A) and C (no parent) give groups {A,B} and {C}. The query is
            // lazy, so each Count() below runs it again.
            var tCategories = schedulerDataStorage.Resources.Items.GroupBy(x => x.ParentId ?? x.Id).Select(x => new ResourceCategory(x));
            // Two or more groups are merged into one "Default" category holding every resource;
            // one group becomes that category; no resources add nothing. Existing categories are
            // not cleared first.
            if (tCategories.Count() > 1)
            {
                var tCategory = new ResourceCategory(schedulerDataStorage.Resources.Items);
                tCategory.Caption = "Default";
                this.ResourceCategories.Add(tCategory);
            }
            else if (tCategories.Count() == 1)
            {
                this.ResourceCategories.Add(tCategories.FirstOrDefault());
            }
        }

        /// <summary>
        /// Initialiser les categorie de ressources
        /// </summary>
        /// <param name="schedulerDataStorage">Expecte,  root,  child</param>
        public void SetCategoriesForRessources(SchedulerDataStorage schedulerDataStorage)
        {
            // Same grouping as SetUniqueCategoryForRessources, but each group becomes its own
            // category.
            foreach (var item in schedulerDataStorage.Resources.Items.GroupBy(x => x.ParentId ?? x.Id).Select(x => new ResourceCategory(x)))
            {
                this.ResourceCategories.Add(item);
            }
        }

        public void AddVacanceOuJoursFeries(List<DateTime> pDates, string pCode, DateTime pDateMin, DateTime pDateMax)
        {
            this.WorkDays.BeginUpdate();
            try
            {
                // Both bounds are inclusive and compare full DateTime values, so a date later than
                // pDateMax only by its time of day is skipped.
                foreach (DateTime item in pDates.Where(j => j >= pDateMin && j <= pDateMax))
                {
                    this.WorkDays.Add(new DevExpress.Schedule.Holiday(item, pCode));
                }
            }
            finally
            {
                this.WorkDays.EndUpdate();
            }
        }

        public void RemoveVacanceOuJoursFeries(string pCode)
        {
            // Holidays are matched on DisplayName, which holds the code passed when they were
            // added. The list is built before removing, so WorkDays is not changed while it is
            // being enumerated.
            var tToRemove = this.WorkDays.Where(w => w is DevExpress.Schedule.Holiday && ((DevExpress.Schedule.Holiday)w).DisplayName == pCode).Select(w => ((DevExpress.Schedule.Holiday)w)).ToList();
            this.WorkDays.BeginUpdate();
            try
            {
                foreach (var item in tToRemove)
                {
                    this.WorkDays.Remove(item);
                }
            }
            finally
            {
                this.WorkDays.EndUpdate();
            }
        }

        /// <summary>
        /// Sers à ajouter un context menu
        /// </summary>
        public void AddContextMenu(IEnumerable<System.Windows.Forms.MenuItem> pMenus,string pName)
        {
            // Each call replaces any context menu set before.
            this.ContextMenu = new System.Windows.Forms.ContextMenu(pMenus.ToArray())
            {
                Name = pName
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
