/*
 * Drives the Janus-based WinForms screens (message box, grid view, wizard, pick list) on a UI
 * thread through TestSupport.RunUI, replaying user actions from Shown handlers, or from WinForms
 * timers while a modal box blocks. Field<T> reads private fields such as buttons and inner list
 * views by name, walking up the class hierarchy, so the tests depend on those field names. The
 * nested ListView subclasses GridView to record the data object of each row the grid loads, so
 * tests can compare grid positions with the source list. Results are captured in locals and
 * asserted after the message loop ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARDETOR.Common.UI;
using GARDETOR.Common.UI.Controls;
using GARDETOR.Common.UI.Views;
using GARDETOR.Common.UI.Wizard;
using Janus.Windows.GridEX;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// One test a job of the Janus-based WinForms screens of GARDETOR.Common.UI (run under xvfb).
    /// </summary>
    public class JanusScreensTests
    {
        /// <summary>
        /// GetField does not return private fields declared in a base class, so the loop climbs
        /// BaseType until some class declares the name. If no class in the chain declares it, type
        /// becomes null and the next lookup throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>A view that shows what its grid holds: the data object of each row the grid loads, by position.</summary>
        private class ListView : GridView
        {
            /// <summary>
            /// Keyed by grid position; a row that is loaded again overwrites its earlier entry.
            /// </summary>
            private readonly Dictionary<int, object> _loadedRows = new Dictionary<int, object>();

            public int GridRowCount { get { return gridEX.RowCount; } }
            /// <summary>
            /// Throws KeyNotFoundException for a position the grid never loaded.
            /// </summary>
            public object GridRow(int position) { return _loadedRows[position]; }

            protected override void LoadingRow(GridEXRow row)
            {
                // DataRow is the bound source object, so a test can check identity against the
                // source list with Assert.Same.
                _loadedRows[row.Position] = row.DataRow;
            }
        }

        public class Person
        {
            public string Name { get; set; }
            public int Age { get; set; }
        }

        [Fact]
        public void GIBox_question_returns_the_button_the_user_clicks()
        {
            DialogResult no = DialogResult.None, yes = DialogResult.None;
            List<string> buttonTexts = new List<string>();
            TestSupport.RunUI(() =>
            {
                // Once the box is open, click the button with this text.
                Func<string, DialogResult> askAndClick = text =>
                {
                    // Same polling pattern as the dialog tests: the timer ticks on the message
                    // loop that keeps running under the modal box, and it waits until a
                    // MessageForm is open.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (sender, e) =>
                    {
                        MessageForm form = Application.OpenForms.OfType<MessageForm>().FirstOrDefault();
                        if (form == null) return;
                        timer.Stop();
                        // Only visible buttons are considered; the texts from both boxes are
                        // accumulated in buttonTexts and asserted after the loop.
                        List<Button> buttons = form.Controls.OfType<Button>().Where(b => b.Visible).ToList();
                        buttonTexts.AddRange(buttons.Select(b => b.Text));
                        buttons.First(b => b.Text == text).PerformClick();
                    };
                    timer.Start();
                    // Blocks until the timer's click closes the box, then returns that button's
                    // result.
                    DialogResult result = GIBox.Question_YesNo("Supprimer la fiche ?");
                    timer.Dispose();
                    return result;
                };
                no = askAndClick("Non");
                yes = askAndClick("Oui");
            });
            Assert.Equal(DialogResult.No, no);
            Assert.Equal(DialogResult.Yes, yes);
            Assert.Contains("Oui", buttonTexts);
            Assert.Contains("Non", buttonTexts);
        }

        [Fact]
        public void Grid_view_shows_the_rows_it_is_given()
        {
            int rows = -1;
            object second = null;
            List<Person> people = new List<Person> { new Person { Name = "Ada", Age = 36 }, new Person { Name = "Linus", Age = 28 }, new Person { Name = "Grace", Age = 85 } };
            TestSupport.RunUI(() =>
            {
                using (Form form = new Form { Width = 700, Height = 420 })
                {
                    // The data source is set in the initializer, before the view joins the form
                    // and the form is shown.
                    ListView view = new ListView { Dock = DockStyle.Fill, DataSource = people };
                    form.Controls.Add(view);
                    form.Shown += (sender, e) =>
                    {
                        // DoEvents lets pending messages run, so the grid has loaded its rows
                        // before the count is read.
                        Application.DoEvents();
                        rows = view.GridRowCount;
                        // Position 1 must hold the very same object as people[1] (Linus), which
                        // Assert.Same checks.
                        second = view.GridRow(1);
                        form.Close();
                    };
                    Application.Run(form);
                }
            });
            Assert.Equal(3, rows);
            Assert.Same(people[1], second);
        }

        [Fact]
        public void Grid_view_shows_its_rows_again_after_a_refresh()
        {
            int rows = -1;
            Exception error = null;
            List<Person> people = new List<Person> { new Person { Name = "Ada", Age = 36 }, new Person { Name = "Linus", Age = 28 } };
            TestSupport.RunUI(() =>
            {
                using (Form form = new Form { Width = 700, Height = 420 })
                {
                    ListView view = new ListView { Dock = DockStyle.Fill, DataSource = people };
                    form.Controls.Add(view);
                    form.Shown += (sender, e) =>
                    {
                        Application.DoEvents();
                        // The exception is caught and stored, so it is reported by the assert
                        // after the loop instead of escaping from the Shown handler.
                        try { view.Refresh(); }
                        catch (Exception ex) { error = ex; }
                        // After the refresh the grid must still show both rows.
                        rows = view.GridRowCount;
                        form.Close();
                    };
                    Application.Run(form);
                }
            });
            Assert.Null(error);
            Assert.Equal(2, rows);
        }

        [Fact]
        public void Wizard_steps_forward_and_back()
        {
            List<string> captions = new List<string>();
            TestSupport.RunUI(() =>
            {
                using (Wizard wizard = new Wizard())
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        // Each step's Description is what the wizard is expected to show as its
                        // caption when that step is current.
                        wizard.AddWizardStep(new WizardStep { Description = "Etape " + i, ShortDescription = "E" + i });
                    }
                    wizard.Shown += (sender, e) =>
                    {
                        captions.Add(wizard.Text);
                        // Next moves to step 2 and Previous returns to step 1; the caption is read
                        // after each click.
                        Field<Button>(wizard, "UiButtonNext").PerformClick();
                        captions.Add(wizard.Text);
                        Field<Button>(wizard, "UiButtonPrevious").PerformClick();
                        captions.Add(wizard.Text);
                        wizard.Close();
                    };
                    Application.Run(wizard);
                }
            });
            Assert.Equal(new[] { "Etape 1", "Etape 2", "Etape 1" }, captions);
        }

        [Fact]
        public void Wizard_next_skips_the_disabled_steps_up_to_the_last_one()
        {
            string caption = null;
            List<string> errors = new List<string>();
            TestSupport.RunUI(() =>
            {
                using (Wizard wizard = new Wizard())
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        // Only step 1 is enabled; Next from it is expected to land on step 4, the
                        // last one, without any error box.
                        wizard.AddWizardStep(new WizardStep { Description = "Etape " + i, ShortDescription = "E" + i, Enabled = i == 1 });
                    }
                    // An error box that the wizard opens is noted and closed.
                    System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
                    // Any MessageForm that is open is recorded by its Message and then closed, so
                    // a box from the wizard cannot block PerformClick.
                    closer.Tick += (sender, e) => Application.OpenForms.OfType<MessageForm>().ToList().ForEach(f => { errors.Add(f.Message); f.Close(); });
                    wizard.Shown += (sender, e) =>
                    {
                        // The closer is started before the click, because an error box would block
                        // PerformClick until something closes it.
                        closer.Start();
                        Field<Button>(wizard, "UiButtonNext").PerformClick();
                        caption = wizard.Text;
                        closer.Stop();
                        wizard.Close();
                    };
                    Application.Run(wizard);
                    // The closer is disposed only after the loop ends, since its ticks run on that
                    // loop.
                    closer.Dispose();
                }
            });
            Assert.Empty(errors);
            Assert.Equal("Etape 4", caption);
        }

        [Fact]
        public void Pick_list_moves_items_to_the_selection_and_back()
        {
            List<object> selectedAfterSelect = null, selectedAfterDeselect = null;
            List<string> suggestedAfterSelect = null, suggestedAfterDeselect = null;
            List<Person> people = new List<Person> { new Person { Name = "Ada" }, new Person { Name = "Linus" }, new Person { Name = "Grace" } };
            TestSupport.RunUI(() =>
            {
                using (Form form = new Form { Width = 600, Height = 320 })
                {
                    // The list views show the Name property of each suggested item.
                    GIPickList pickList = new GIPickList { Dock = DockStyle.Fill, DisplayMember = "Name", SuggestedItems = people };
                    form.Controls.Add(pickList);
                    // The inner list views are private fields, read by name through Field.
                    System.Windows.Forms.ListView suggested = Field<System.Windows.Forms.ListView>(pickList, "listViewSuggestedItems");
                    System.Windows.Forms.ListView selected = Field<System.Windows.Forms.ListView>(pickList, "listViewSelectedItems");
                    form.Shown += (sender, e) =>
                    {
                        // Pick "Grace" on the right and press the select button.
                        suggested.Items.Cast<ListViewItem>().First(i => i.Text == "Grace").Selected = true;
                        Field<Button>(pickList, "uiButtonSelect").PerformClick();
                        // SelectedItems holds the source objects, and Person does not override
                        // Equals, so the assert checks that the very same people[2] was moved.
                        selectedAfterSelect = pickList.SelectedItems.Cast<object>().ToList();
                        suggestedAfterSelect = suggested.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                        // Pick it again on the left and press the deselect button.
                        selected.Items[0].Selected = true;
                        Field<Button>(pickList, "uiButtonDeSelect").PerformClick();
                        selectedAfterDeselect = pickList.SelectedItems.Cast<object>().ToList();
                        // Grace returns in alphabetical place (Ada, Grace, Linus) and not at the
                        // end or in its original slot.
                        suggestedAfterDeselect = suggested.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                        form.Close();
                    };
                    Application.Run(form);
                }
            });
            Assert.Equal(new object[] { people[2] }, selectedAfterSelect);
            Assert.Equal(new[] { "Ada", "Linus" }, suggestedAfterSelect);
            Assert.Empty(selectedAfterDeselect);
            Assert.Equal(new[] { "Ada", "Grace", "Linus" }, suggestedAfterDeselect);
        }
    }
}
