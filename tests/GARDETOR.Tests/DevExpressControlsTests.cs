/*
 * Exercises the DevExpress-based V3 controls by hosting each one in a real form and running its
 * checks from the form's Shown handler. ShowAndCheck wraps the control in a form started through
 * TestSupport.RunUI, so every check runs on the UI thread after the control is laid out. The
 * checks copy what they see into captured locals, and the asserts read those locals only after the
 * message loop has ended. User actions are replayed through reflection on nonpublic members
 * (Control.OnClick, BravavelGridView.onDragDrop, a nonpublic DragDropEventArgs constructor), and
 * Descendants searches nested control trees for buttons and tool strips.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using GARDETOR.Common.UI;
using GARDETOR.Common.UI.V3;
using GARDETOR.Common.UI.V3.Grid;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// One test a job of the DevExpress-based V3 controls of GARDETOR.Common.UI (run under xvfb).
    /// </summary>
    public class DevExpressControlsTests
    {
        /// <summary>Shows the control in a form, runs the check once the form is on screen, then closes the form.</summary>
        private static void ShowAndCheck(Control control, Action check)
        {
            // The form is created, run and disposed entirely inside the RunUI delegate, so the
            // control and the check share one thread and one message loop.
            TestSupport.RunUI(() =>
            {
                using (Form form = new Form { Width = 640, Height = 360 })
                {
                    form.Controls.Add(control);
                    form.Shown += (sender, e) =>
                    {
                        // The finally closes the form even when the check throws, so
                        // Application.Run always returns and the test cannot hang on an open
                        // window.
                        try { check(); }
                        finally { form.Close(); }
                    };
                    // Application.Run blocks until the form closes, so ShowAndCheck returns only
                    // after the check has run.
                    Application.Run(form);
                }
            });
        }

        /// <summary>Clicks the control the way the mouse does (its Click event).</summary>
        private static void Click(Control control)
        {
            // OnClick is protected on Control, so it is invoked by reflection; only handlers
            // attached to Click run, not mouse-down or mouse-up handlers.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public class Person
        {
            public string Name { get; set; }
            public int Age { get; set; }
        }

        private static List<Person> People()
        {
            // The order is fixed: the grid test expects the names in this order, and the lookup
            // test expects Ada as the first item.
            return new List<Person> { new Person { Name = "Ada", Age = 36 }, new Person { Name = "Linus", Age = 21 }, new Person { Name = "Grace", Age = 85 } };
        }

        [Fact]
        public void Bravavel_grid_shows_its_rows_and_saves_and_restores_its_layout_through_the_container_manager()
        {
            List<string> shownNames = null;
            Guid savedId = Guid.Empty;
            string savedContainer = null;
            byte[] savedLayout = null;
            // Each flag starts at the opposite of its expected value (false where true is
            // asserted, true where false is asserted), so an assert fails if the check never ran.
            bool ageVisibleAfterDefault = false, ageVisibleAfterSavedView = true;
            int nameWidthAfterDefault = 0, nameWidthAfterSavedView = 0;
            Guid idVue = Guid.NewGuid();

            BravavelGridControl grid = new BravavelGridControl { Dock = DockStyle.Fill };
            BravavelGridView view = (BravavelGridView)grid.MainView;
            // This name is what the manager callback receives as its container argument, which is
            // asserted below.
            view.Name = "gridViewPersonnes";
            view.DefaultConfig();
            GridColumn name = view.AddColumn("Nom", "Name", UnboundColumnType.Bound, true);
            GridColumn age = view.AddColumn("Age", "Age", UnboundColumnType.Bound, true);
            // The data source is set before the form is shown, so the rows already exist when the
            // check reads them.
            grid.DataSource = People();
            ShowAndCheck(grid, () =>
            {
                // Single throws unless the grid holds exactly one DataGridView child; Cells[0] is
                // the Name column because it was added first.
                DataGridView table = grid.Controls.OfType<DataGridView>().Single();
                shownNames = table.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].FormattedValue)).ToList();

                // The host keeps the designed layout as the default one and saves custom views through the manager.
                MemoryStream defaultLayout = new MemoryStream();
                // The layout is captured before any edit, so it is the designed layout that the
                // manager is given as its default.
                view.SaveLayoutToStream(defaultLayout, new DevExpress.XtraGrid.OptionsLayoutGrid());
                // The callback receives the view id, the container name and the layout stream, and
                // copies the bytes so the saved view can be replayed later.
                view.ConteneurGraphiqueManager = new ConteneurGraphiqueManager((id, container, stream) =>
                {
                    savedId = id;
                    savedContainer = container;
                    savedLayout = new BinaryReader(stream).ReadBytes((int)stream.Length);
                }, defaultLayout);

                // The user hides Age and widens Name, then saves the view.
                age.Visible = false;
                // 230 is chosen to differ from the designed width, so the two width asserts can
                // tell the default layout from the saved one.
                name.Width = 230;
                // Saving with idVue is expected to reach the manager callback with that id and the
                // view name "gridViewPersonnes".
                view.SaveLayoutGrid(view, new VuePersonaliseeSavedEventArgs(idVue));

                // Resetting must bring Age back and restore Name's designed width; both are read
                // immediately, before the saved view is applied.
                view.ReinitialiserLayoutGrid();
                ageVisibleAfterDefault = age.Visible;
                nameWidthAfterDefault = name.Width;

                // A fresh MemoryStream over the copied bytes is handed to ChangerVue, which must
                // hide Age again and set Name back to 230.
                view.ConteneurGraphiqueManager.ChangerVue(new MemoryStream(savedLayout));
                ageVisibleAfterSavedView = age.Visible;
                nameWidthAfterSavedView = name.Width;
            });
            Assert.Equal(new[] { "Ada", "Linus", "Grace" }, shownNames);
            Assert.Equal(idVue, savedId);
            Assert.Equal("gridViewPersonnes", savedContainer);
            Assert.True(ageVisibleAfterDefault);
            Assert.NotEqual(230, nameWidthAfterDefault);
            Assert.False(ageVisibleAfterSavedView);
            Assert.Equal(230, nameWidthAfterSavedView);
        }

        [Fact]
        public void Modal_list_dialog_returns_yes_or_no_for_the_button_clicked()
        {
            // Both results start at None, so asserting No and Yes proves that each call returned
            // the value of its own button.
            DialogResult no = DialogResult.None, yes = DialogResult.None;
            TestSupport.RunUI(() =>
            {
                // Once the dialog is open, click the button with this text.
                Func<string, DialogResult> askAndClick = text =>
                {
                    // A Windows Forms timer ticks on the UI thread's message loop, which keeps
                    // running while the modal dialog is open, so the tick can find and click a
                    // button. It is started before the blocking call.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (sender, e) =>
                    {
                        ContainerForm form = Application.OpenForms.OfType<ContainerForm>().FirstOrDefault();
                        // Until the ContainerForm is open, the tick does nothing and the timer
                        // polls again 200 ms later.
                        if (form == null) return;
                        // The timer is stopped before clicking, so a later tick cannot click in a
                        // second dialog.
                        timer.Stop();
                        // Descendants is used because the buttons can be nested inside containers
                        // of the dialog; First throws if no button has that text.
                        Descendants(form).OfType<Button>().First(b => b.Text == text).PerformClick();
                    };
                    timer.Start();
                    DialogResult result = GarvarexModale.CreerEtAfficherModaleAvecListe(People(),
                        new[] { new BravavelGridViewColumn("Nom", "Name", UnboundColumnType.Bound, true) },
                        "Suppression", "Supprimer ces personnes ?", MessageBoxButtonsGI.YesNo);
                    // Each call disposes its own timer once the modal call returns, so the second
                    // call starts with a fresh one.
                    timer.Dispose();
                    return result;
                };
                no = askAndClick("Non");
                // This second dialog opens only after the first has closed, because the first call
                // blocks until its button is clicked.
                yes = askAndClick("Oui");
            });
            Assert.Equal(DialogResult.No, no);
            Assert.Equal(DialogResult.Yes, yes);
        }

        [Fact]
        public void Bravavel_grid_moves_a_dragged_block_of_rows_in_its_order()
        {
            List<string> afterMoveUp = null, afterMoveDown = null;
            // A DataTable is used so the moves can be read back from the order of people.Rows.
            System.Data.DataTable people = new System.Data.DataTable();
            people.Columns.Add("Name", typeof(string));
            foreach (string n in new[] { "A", "B", "C", "D", "E" }) people.Rows.Add(n);
            BravavelGridControl grid = new BravavelGridControl { Dock = DockStyle.Fill };
            BravavelGridView view = (BravavelGridView)grid.MainView;
            view.AddColumn("Nom", "Name", UnboundColumnType.Bound, true);
            grid.DataSource = people;
            DevExpress.Utils.Behaviors.BehaviorManager behaviors = new DevExpress.Utils.Behaviors.BehaviorManager();
            // AllowDragAndDrop attaches a DragDropBehavior to the view through the
            // BehaviorManager; GetBehavior retrieves it to serve as the sender of the simulated
            // drop.
            view.AllowDragAndDrop(ref behaviors, ref view);
            DevExpress.Utils.DragDrop.DragDropBehavior dragDrop = behaviors.GetBehavior<DevExpress.Utils.DragDrop.DragDropBehavior>(view);
            // Drops the rows with the pointer on the middle of the target row, the way the behaviour raises DragDrop.
            Action<int[], int, DevExpress.Utils.DragDrop.InsertType> drop = (rows, target, insertType) =>
            {
                DataGridView table = grid.Controls.OfType<DataGridView>().Single();
                // The row rectangle is relative to the table, so the table's Left and Top are
                // added to get grid coordinates, and PointToScreen then turns these into screen
                // coordinates for the cursor.
                Rectangle bounds = table.GetRowDisplayRectangle(target, false);
                Cursor.Position = grid.PointToScreen(new Point(table.Left + bounds.Left + bounds.Width / 2, table.Top + bounds.Top + bounds.Height / 2));
                // The nonpublic constructor is given the source and target view, the dragged row
                // indices, the cursor point, a Move action and the insert type, in that order.
                object args = typeof(DevExpress.Utils.DragDrop.DragDropEventArgs).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0]
                    .Invoke(new object[] { view, view, rows, Cursor.Position, DevExpress.Utils.DragDrop.DragDropActions.Move, insertType });
                // onDragDrop is private, so it is invoked by reflection with the behavior as
                // sender, the way a real drop would call it.
                typeof(BravavelGridView).GetMethod("onDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new[] { dragDrop, args });
            };
            ShowAndCheck(grid, () =>
            {
                // D and E dragged up after A, then down before C, the last row.
                drop(new[] { 3, 4 }, 0, DevExpress.Utils.DragDrop.InsertType.After);
                afterMoveUp = people.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Name"]).ToList();
                // In A D E B C, rows 1 and 2 are D and E, and row 4 is C; inserting them before C
                // gives A B D E C.
                drop(new[] { 1, 2 }, 4, DevExpress.Utils.DragDrop.InsertType.Before);
                afterMoveDown = people.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Name"]).ToList();
            });
            Assert.Equal(new[] { "A", "D", "E", "B", "C" }, afterMoveUp);
            Assert.Equal(new[] { "A", "B", "D", "E", "C" }, afterMoveDown);
        }

        [Fact]
        public void Clearable_lookup_edit_clears_its_value_when_the_eraser_is_clicked()
        {
            // valueAfter starts non-null, so Assert.Null fails if the eraser click never ran.
            object valueBefore = null, valueAfter = "not cleared";
            string textAfter = null;
            bool eraserHasImage = false;
            BravavelLookUpEditClearable lookUp = new BravavelLookUpEditClearable { Dock = DockStyle.Top };
            lookUp.Configure("Nom", "Name", "Name");
            lookUp.lookUpEditClearable.Properties.DataSource = People();
            ShowAndCheck(lookUp, () =>
            {
                // Selecting the first item of the list is expected to set EditValue to "Ada", the
                // Name of the first person.
                lookUp.SetDefaultItemOnFirst();
                valueBefore = lookUp.lookUpEditClearable.EditValue;
                eraserHasImage = lookUp.pictureEditClearLookUpEdit.SvgImage != null;
                // The eraser is clicked through its Click event; afterward both EditValue and Text
                // must be cleared.
                Click(lookUp.pictureEditClearLookUpEdit);
                valueAfter = lookUp.lookUpEditClearable.EditValue;
                textAfter = lookUp.lookUpEditClearable.Text;
            });
            Assert.Equal("Ada", valueBefore);
            Assert.True(eraserHasImage);
            Assert.Null(valueAfter);
            // An empty Text is asserted, not a null one.
            Assert.Equal("", textAfter);
        }

        [Fact]
        public void Ribbon_builds_its_pages_groups_and_buttons()
        {
            List<string> tabs = null, items = null;
            string clicked = null;
            BravavelRibbonControl ribbon = new BravavelRibbonControl();
            ribbon.SetPlanningConfig();
            RibbonPage planning = ribbon.AddPage("Planning");
            RibbonPageGroup display = ribbon.AddGroup("Affichage", planning);
            // This button gets no position (null) and a handler that records the clicked item's
            // caption; only Jour has a handler that records anything.
            ribbon.AddAdvancedButtonToRibbonControl(display, null, "Jour", "Vue du jour", RibbonItemStyles.Large, BarButtonStyle.Default, (sender, e) => clicked = e.Item.Caption, true);
            // Position 0 puts Semaine ahead of Jour, which is why the expected item order starts
            // with Semaine.
            ribbon.AddAdvancedButtonToRibbonControl(display, 0, "Semaine", "Vue de la semaine", RibbonItemStyles.Large, BarButtonStyle.Default, null, true);
            ribbon.AddBarCheckItem(display, "Week-end", null, RibbonItemStyles.Default, (sender, e) => { }, true);
            // The second page has no groups, yet it must still appear as a tab.
            ribbon.AddPage("Ressources");
            ShowAndCheck(ribbon, () =>
            {
                // The ribbon is expected to render as a single TabControl with one TabPage per
                // page, and the first page is expected to hold exactly one ToolStrip carrying the
                // items.
                TabControl tabControl = ribbon.Controls.OfType<TabControl>().Single();
                tabs = tabControl.TabPages.Cast<TabPage>().Select(t => t.Text).ToList();
                ToolStrip strip = Descendants(tabControl.TabPages[0]).OfType<ToolStrip>().Single();
                items = strip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToList();
                // PerformClick on Jour runs the handler given at creation, which stores "Jour" in
                // clicked.
                strip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Jour").PerformClick();
            });
            Assert.Equal(new[] { "Planning", "Ressources" }, tabs);
            Assert.Equal(new[] { "Semaine", "Jour", "Week-end" }, items);
            Assert.Equal("Jour", clicked);
        }

        [Fact]
        public void Toast_notification_is_shown_with_its_title_and_text()
        {
            List<string> toastTexts = null;
            // The label only provides a shown form; the notifications are created inside the
            // check, on the UI thread.
            Label host = new Label { Text = "Planning" };
            ShowAndCheck(host, () =>
            {
                BravavelToastNotificationManager manager = new BravavelToastNotificationManager();
                manager.ShowNotification("Export", "Le fichier est prêt", new Bitmap(16, 16));
                manager.ShowNotification("Import", "Trois lignes lues", new Bitmap(16, 16));
                // Toasts are found among the open forms by their window text, which is expected to
                // equal the notification title.
                List<Form> toasts = Application.OpenForms.Cast<Form>().Where(f => f.Text == "Import" || f.Text == "Export").ToList();
                Form toast = toasts.Single(f => f.Text == "Import");
                // The Import toast's labels are expected to be its title followed by its text.
                toastTexts = toast.Controls.OfType<Label>().Select(l => l.Text).ToList();
                // After two ShowNotification calls, the manager is expected to hold only one
                // notification.
                Assert.Single(manager.Notifications);
                // The toast forms are closed here because they are separate from the host form
                // that ShowAndCheck closes.
                toasts.ForEach(f => f.Close());
            });
            Assert.Equal(new[] { "Import", "Trois lignes lues" }, toastTexts);
        }

        /// <summary>
        /// Lazy depth-first walk that yields each child before its own children, so the whole tree
        /// under the control is searched.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
