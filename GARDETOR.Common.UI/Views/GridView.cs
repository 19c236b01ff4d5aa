/*
 * Shows the object in mDataSource in a Janus GridEX and surrounds it with commands for grouping,
 * filtering, totals, frozen columns, table or card view, expand and collapse, layout reset and CSV
 * export. LoadView snapshots the grid layout into mDefaultGridLayout, mirrors the grid's settings
 * into the command check marks through InitializeToolbar, then binds the data. CommandActivated
 * routes each command by key to a change on the grid and to the matching check marks, and
 * InitializeToolbar performs the reverse mapping, which ResetLayout reuses. Grid events for record
 * rows go to the virtual hooks FormattingRow, LoadingRow and RowDoubleClick and to the
 * SelectedItemChanged and ItemActivated events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using GARDETOR.Common.UI.Controls;

namespace GARDETOR.Common.UI.Views
{
    /// <summary>
    /// Classe de base pour les vues contenant une liste de données à afficher et à sommerger dans une grille d'affichage
    /// </summary>
    public class GridView : BaseView
    {
        #region Constructor(s)
        /// <summary>
        /// Constructeur par défaut de la classe <see cref="GridView"/>
        /// </summary>
        public GridView()
        {
            // Initialisation des composants graphiques
            this.InitializeComponent();

            // Paramétrages visuels
            gridEX.RootTable.Caption = "Champs Principaux";
        } 
        #endregion

        /// <summary>
        /// Evenement appelé quand l'élément sélectionné est changé
        /// </summary>
        public event ItemEventHandler SelectedItemChanged;
        /// <summary>
        /// Evenement appelé quand un item est activé
        /// </summary>
        public event ItemEventHandler ItemActivated;

        /// <summary>
        /// Source de données de la vue
        /// </summary>
        protected object mDataSource;

        /// <summary>
        /// Default grid layout memory stream
        /// </summary>
        protected MemoryStream mDefaultGridLayout = new MemoryStream();
        
        private bool _allowSaveLayout = true;
        /// <summary>
        /// Backs ActivateItemOnDoubleClick and is read on each double click, so a change applies
        /// from the next one. While it is false, RowDoubleClick raises no ItemActivated.
        /// </summary>
        private bool _activateItemOnDoubleClick = true;
        /// <summary>
        /// The flag starts true, so the first click flips it to false and expands everything. The
        /// second click sets it back to true and collapses. Clicks alternate expand, collapse,
        /// expand and so on.
        /// </summary>
        private bool _alternatePlusMoins = true;

        /// <summary>
        /// Gets or sets the data source of the view.
        /// </summary>
        /// <value>The data source.</value>
        public object DataSource
        {
            get { return this.mDataSource; }
            // Assigning a new source does not rebind the grid. The change shows only after BindUI
            // runs, through Refresh or LoadView.
            set { this.mDataSource = value; }
        }

        #region Load + initialization of the view operation

        /// <summary>
        /// Methode appelée pour afficher la vue
        /// </summary>        
        protected override void LoadView()
        {
            // The base call sits outside the try, so an exception from the base LoadView reaches
            // the caller instead of the error box below.
            base.LoadView();

            try
            {
                this.DoLoadingNextStep("Chargement en cours ...");

                // Stockage du layout par défaut
                this.mDefaultGridLayout = new MemoryStream();
                // The layout is snapshotted here, before the toolbar is synced and before any data
                // is bound. It is the state ResetLayout restores, so anything changed on the grid
                // before this point is part of the default and anything changed after is not.
                this.gridEX.SaveLayoutFile(this.mDefaultGridLayout);

                // Initialisation de la toolbar
                this.InitializeToolbar();                                

                // Binding
                this.BindUI();

                this.DoLoadingFinished();
            }
            catch (Exception exc)
            {
                // If a step throws, the remaining steps, including DoLoadingFinished, are skipped
                // and only a message is shown.
                GIBox.Error("Erreur lors du chargement de la vue '" + this.Caption + "'.\n" + exc.Message);
            }
        }

        /// <summary>
        /// Méthode appelée pour rafraichir la vue
        /// </summary>
        public override void Refresh()
        {
            // Only the data is rebound. Unlike LoadView, this does not retake the default layout
            // snapshot or re-sync the toolbar check marks.
            base.Refresh();
            this.BindUI();
        }

        /// <summary>
        /// Méthode permettant de binder chaque contrôle à son artéfact de données
        /// </summary>
        protected virtual void BindUI()
        {
            // Clearing the source first makes the grid rebind even when mDataSource is the same
            // object as on the previous call.
            this.gridEX.DataSource = null;
            // If mDataSource is null, the grid simply stays unbound after the clear above.
            this.gridEX.DataSource = this.mDataSource;
        }

        #endregion

        #region Events

        /// <summary>
        /// Group, total and other non-record rows are filtered out here, so FormattingRow overrides
        /// see only data rows. Unlike double clicks, records of child tables are passed on as well.
        /// </summary>
        private void gridEX_FormattingRow(object sender, RowLoadEventArgs e)
        {
            if (e.Row.RowType == RowType.Record)
                this.FormattingRow(e.Row);
        }

        /// <summary>
        /// This uses the same filter as formatting: LoadingRow receives record rows of every table,
        /// never group or total rows.
        /// </summary>
        private void gridEX_LoadingRow(object sender, RowLoadEventArgs e)
        {
            if (e.Row.RowType == RowType.Record)
                this.LoadingRow(e.Row);
        }

        private void gridEX_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            // Only record rows of the root table are passed on. Group, total and child-table rows
            // are ignored.
            if (e.Row.RowType == RowType.Record && e.Row.Table.Equals(this.gridEX.RootTable))
                this.RowDoubleClick(e.Row);
        }

        private void gridEX_SelectionChanged(object sender, EventArgs e)
        {
            // GetRow gives the grid's current row, and the null test covers the case where there
            // is none. A move onto a group or child-table row raises nothing, so subscribers keep
            // the last root record they were given.
            GridEXRow selectedRow = this.gridEX.GetRow();
            // SelectedItemChanged is raised only for root-table records and only when there is a
            // subscriber.
            if (selectedRow != null && selectedRow.RowType == RowType.Record && selectedRow.Table.Equals(this.gridEX.RootTable) && this.SelectedItemChanged != null)
                this.SelectedItemChanged(this, new ItemEventArgs(selectedRow.DataRow));
        }

        /// <summary>
        /// Methode appelée lorsqu'une ligne est mise en forme.
        /// </summary>
        /// <param name="row">La ligne devant être mise en forme.</param>
        protected virtual void FormattingRow(GridEXRow row)
        {
            // When the data object does not override ToString, the result equals its type's full
            // name and the card caption is left as it is. Only a custom ToString text becomes the
            // caption.
            if (row.DataRow.ToString() != row.DataRow.GetType().FullName)
                row.CardCaptionText = row.DataRow.ToString();
        }

        /// <summary>
        /// Methode appelée lorsqu'une ligne est chargée.
        /// </summary>
        /// <param name="row">La ligne à charger.</param>
        protected virtual void LoadingRow(GridEXRow row)
        {
        }

        /// <summary>
        /// Methode appelée lorsqu'on double clique sur une ligne de la grille.
        /// </summary>
        /// <param name="row">La ligne ciblée.</param>
        protected virtual void RowDoubleClick(GridEXRow row)
        {
            // Subclasses that override this method replace the ItemActivated raise unless they
            // call the base.
            if (this._activateItemOnDoubleClick && this.ItemActivated != null)
                this.ItemActivated(this, new ItemEventArgs(row.DataRow));
        }                

        #endregion

        #region Properties

        /// <summary>
        /// Indique si on peut enregistrer l'organisation de la grille dans un fichier xml
        /// </summary>
        public bool AllowSaveLayout
        {
            get { return this._allowSaveLayout; }
            set { this._allowSaveLayout = value; }
        }

        /// <summary>
        /// Indique si on active ou non l'item lors du double click sur une ligne de la grille
        /// </summary>
        public bool ActivateItemOnDoubleClick
        {
            get { return this._activateItemOnDoubleClick; }
            set { this._activateItemOnDoubleClick = value; }
        }


        #endregion

        #region Toolbar, commands...

        /// <summary>
        /// Methode appelée quand une commande de la vue est activée
        /// </summary>        
        /// <param name="commandKey">Clef de la commande activée</param>
        protected override void CommandActivated(string commandKey)
        {
            // Commands are matched by Key. The toolbar, menu and context-menu placements built in
            // InitializeComponent share their main command's key, so each reaches the same branch
            // here.
            if (commandKey == this.CommandPrint.Key || commandKey == this.CommandPreview.Key)
            {

            }
            else if (commandKey == this.CommandFieldChoser.Key)
            {
                // One field chooser is shown per table, from the last table down, so the root
                // table at index 0 is opened last.
                for (int i = this.gridEX.Tables.Count - 1; i >= 0; i-- )
                    this.gridEX.ShowFieldChooser(this.ParentForm, "Champs disponibles", this.gridEX.Tables[i], true);
            }
            else if (commandKey == this.CommandGroupByBox.Key)
            {
                // Every check command below sets the grid from IsChecked, so the grid follows
                // whatever state the check mark now shows.
                this.gridEX.GroupByBoxVisible = this.CommandGroupByBox.IsChecked;
            }
            else if (commandKey == this.CommandFilter.Key)
            {
                // Unchecking turns filtering off entirely, not just the filters already typed.
                if (this.CommandFilter.IsChecked)
                    this.gridEX.FilterMode = FilterMode.Automatic;
                else
                    this.gridEX.FilterMode = FilterMode.None;
            }
            else if (commandKey == this.CommandClearFilter.Key)
            {
                // This clears only the filter conditions. FilterMode and the Filter check mark
                // stay as they were.
                this.gridEX.RemoveFilters();
            }
            else if (commandKey == this.CommandAutoresize.Key)
            {
                this.gridEX.ColumnAutoResize = this.CommandAutoresize.IsChecked;
            }
            else if (commandKey == this.CommandRecordNavigator.Key)
            {
                this.gridEX.RecordNavigator = this.CommandRecordNavigator.IsChecked;
            }
            else if (commandKey == this.CommandTotalRowNo.Key)
            {
                // The three total options are kept mutually exclusive by hand. "None" turns the
                // total row off, "Global" turns it on with GroupTotals Always, and "By group"
                // turns it on with GroupTotals ExpandedGroup.
                this.gridEX.TotalRow = InheritableBoolean.False;
                // GroupTotals is set to Always even here. Because InitializeToolbar tests TotalRow
                // first, this state still reads back as None.
                this.gridEX.GroupTotals = GroupTotals.Always;
                this.CommandTotalRowNo.IsChecked = true;
                this.CommandTotalRowByGroup.IsChecked = false;
                this.CommandTotalRowGlobal.IsChecked = false;
            }
            else if (commandKey == this.CommandTotalRowGlobal.Key)
            {
                this.gridEX.TotalRow = InheritableBoolean.True;
                this.gridEX.GroupTotals = GroupTotals.Always;
                this.CommandTotalRowNo.IsChecked = false;
                this.CommandTotalRowByGroup.IsChecked = false;
                this.CommandTotalRowGlobal.IsChecked = true;
            }
            else if (commandKey == this.CommandTotalRowByGroup.Key)
            {
                this.gridEX.TotalRow = InheritableBoolean.True;
                // ExpandedGroup is the value InitializeToolbar reads back as the By group choice,
                // while Global leaves Always, so each of the three states maps back to its own
                // check.
                this.gridEX.GroupTotals = GroupTotals.ExpandedGroup;
                this.CommandTotalRowNo.IsChecked = false;
                this.CommandTotalRowByGroup.IsChecked = true;
                this.CommandTotalRowGlobal.IsChecked = false;
            }
            else if (commandKey == this.CommandFreezeColumn0.Key)
            {
                // Exactly one freeze command stays checked, matching FrozenColumns.
                this.gridEX.FrozenColumns = 0;
                this.CommandFreezeColumn0.IsChecked = true;
                this.CommandFreezeColumn1.IsChecked = false;
                this.CommandFreezeColumn2.IsChecked = false;
                this.CommandFreezeColumn3.IsChecked = false;
            }
            else if (commandKey == this.CommandFreezeColumn1.Key)
            {
                // The four freeze branches differ only in the count and in which check stays on. A
                // new count needs both a branch here and a case in InitializeToolbar's switch.
                this.gridEX.FrozenColumns = 1;
                this.CommandFreezeColumn0.IsChecked = false;
                this.CommandFreezeColumn1.IsChecked = true;
                this.CommandFreezeColumn2.IsChecked = false;
                this.CommandFreezeColumn3.IsChecked = false;
            }
            else if (commandKey == this.CommandFreezeColumn2.Key)
            {
                this.gridEX.FrozenColumns = 2;
                this.CommandFreezeColumn0.IsChecked = false;
                this.CommandFreezeColumn1.IsChecked = false;
                this.CommandFreezeColumn2.IsChecked = true;
                this.CommandFreezeColumn3.IsChecked = false;
            }
            else if (commandKey == this.CommandFreezeColumn3.Key)
            {
                this.gridEX.FrozenColumns = 3;
                this.CommandFreezeColumn0.IsChecked = false;
                this.CommandFreezeColumn1.IsChecked = false;
                this.CommandFreezeColumn2.IsChecked = false;
                this.CommandFreezeColumn3.IsChecked = true;
            }
            else if (commandKey == this.CommandResetLayout.Key)
            {
                // ResetLayout is virtual, so a subclass override replaces what this command does.
                this.ResetLayout();
            }
            else if (commandKey == this.CommandMenuExportCSV.Key)
            {
                // The CSV menu entry itself and CommandExport both export the selection only. Only
                // CommandExportTout exports every row.
                this.ExportGrid(true);
            }
            else if (commandKey == this.CommandExport.Key)
            {
                this.ExportGrid(true);
            }
            else if (commandKey == this.CommandExportTout.Key)
            {
                // Passing false makes ExportGrid add every row to the selection before copying.
                this.ExportGrid(false);
            }
            else if (commandKey == this.CommandViewModeCard.Key)
            {
                this.gridEX.View = Janus.Windows.GridEX.View.CardView;
                // These two commands are not given the Check type in InitializeComponent, so the
                // Checked state of both is set by hand, which keeps exactly one of the pair
                // marked.
                this.CommandViewModeCard.Checked = Janus.Windows.UI.InheritableBoolean.True;
                this.CommandViewModeGrid.Checked = Janus.Windows.UI.InheritableBoolean.False;
                // Card view disables grouping, filtering, autoresize, field choice and totals.
                // Switching back to table view re-enables them through the same method.
                this.UpdateViewModeButtonVisibility();
            }
            else if (commandKey == this.CommandViewModeGrid.Key)
            {
                this.gridEX.View = Janus.Windows.GridEX.View.TableView;
                this.CommandViewModeCard.Checked = Janus.Windows.UI.InheritableBoolean.False;
                this.CommandViewModeGrid.Checked = Janus.Windows.UI.InheritableBoolean.True;
                this.UpdateViewModeButtonVisibility();
            }
            else if (commandKey == this.CommandPlusMoins.Key)
            {
                this.DeployerReduireListe();
            }
            else if (commandKey == this.CommandPreviewRow.Key)
            {
                try
                {
                    // Any exception from setting PreviewRow is swallowed. InitializeToolbar reads
                    // the value back under the same guard.
                    this.gridEX.RootTable.PreviewRow = this.CommandPreviewRow.IsChecked;
                }
                catch {}
            }
            else
                base.CommandActivated(commandKey);
        }

        /// <summary>
        /// Methode appelée pour appliquer le layout de grille par défaut.
        /// </summary>
        protected virtual void ResetLayout()
        {
            // mDefaultGridLayout is protected, so a subclass may have replaced it or set it to
            // null. When it is null, only the toolbar is re-synced.
            if (this.mDefaultGridLayout != null)
            {
                // SaveLayoutFile left the stream positioned at its end, and each load advances it
                // again. Rewinding on every reset lets LoadLayoutFile read the whole saved layout
                // rather than nothing.
                this.mDefaultGridLayout.Position = 0;
                // Loading restores the grid settings captured at LoadView time, which can change
                // View, FilterMode, TotalRow and the other values that InitializeToolbar reads
                // below.
                this.gridEX.LoadLayoutFile(this.mDefaultGridLayout);

                // Enlève le filtre
                this.gridEX.RemoveFilters();
            }

            // This runs even when no default layout exists, so the check marks and enabled states
            // are always re-derived from whatever the grid now holds.
            this.InitializeToolbar(); 
        }

        /// <summary>
        /// Methode permettant de mettre à jour les boutons visibles quand on passe en mode carte de visite.
        /// </summary>
        protected void UpdateViewModeButtonVisibility()
        {
            // Every command listed below is enabled in table view and disabled in card view.
            Janus.Windows.UI.InheritableBoolean b = Janus.Windows.UI.InheritableBoolean.True;

            if (this.gridEX.View == Janus.Windows.GridEX.View.CardView)
                b = Janus.Windows.UI.InheritableBoolean.False;

            // The freeze, preview row, record navigator, clear filter, reset and export commands
            // are not changed here, so they stay enabled in card view.
            this.CommandGroupByBox.Enabled = b;
            this.CommandFilter.Enabled = b;
            this.CommandAutoresize.Enabled = b;
            this.CommandFieldChoser.Enabled = b;
            // Only the parent total command is switched. The three total choices,
            // CommandTotalRowNo and the others, keep their own Enabled state.
            this.CommandTotalRow.Enabled = b;
        }

        /// <summary>
        /// Méthode permetant de Réduire / déployer la liste
        /// </summary>
        protected void DeployerReduireListe()
        {
            // The flag is flipped before it is tested. Its value afterwards names the action just
            // done: true means collapsed.
            this._alternatePlusMoins = !this._alternatePlusMoins;
            if (this._alternatePlusMoins)
            {
                // Both grouped rows and hierarchical records are folded, so the command acts on
                // grouped and on parent-child lists alike.
                this.gridEX.CollapseGroups();
                this.gridEX.CollapseRecords();
            }
            else
            {
                this.gridEX.ExpandGroups();
                this.gridEX.ExpandRecords();
            }
        }

        /// <summary>
        /// Méthode permettant d'exporter la grille sélectionnée
        /// </summary>
        /// <param name="exporterSelectionSeulement">Flag indiquant si on exporte les éléments sélectionnés seulement ou tous les éléments</param>
        private void ExportGrid(bool exporterSelectionSeulement)
        {
            this.saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The suggested name is Export_ followed by day-month-two-digit-year and
            // hour-minute-second, where hh is the 12-hour clock. Two exports in the same second
            // therefore get the same suggested name.
            this.saveFileDialog.FileName = "Export_" + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss") + ".csv";
            // A cancelled dialog ends the method with nothing written and no message shown.
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The file is overwritten, not appended to, and is written as UTF-16
                    // (Encoding.Unicode).
                    StreamWriter sw = new StreamWriter(this.saveFileDialog.FileName, false, Encoding.Unicode);
                    // Selected rows are recorded by position before the export changes the
                    // selection. They are re-selected afterwards from the same positions.
                    List<int> ilist = new List<int>();

                    // Sauvegarde la sélection
                    foreach (GridEXSelectedItem item in this.gridEX.SelectedItems)
                        ilist.Add(item.Position);

                    // Extraction des données
                    Janus.Windows.GridEX.SelectionMode oldMode = this.gridEX.SelectionMode;
                    // Multiple selection is forced so that every row to export can be added to the
                    // selection, whatever mode the grid was in. The old mode is put back once the
                    // text has been taken.
                    this.gridEX.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
                    // With exporterSelectionSeulement true, only rows already selected are added
                    // again, so the selection is unchanged. With false, every row from 0 to
                    // RowCount - 1 is added, so the export covers the whole list.
                    for (int i = 0; i < this.gridEX.RowCount; i++)
                        if (!exporterSelectionSeulement || this.gridEX.SelectedIndices.Contains(i))
                            this.gridEX.SelectedItems.Add(i);

                    // The export content is whatever the grid copies for the current selection.
                    // This is why the selection has to be widened first.
                    String Contents = this.gridEX.GetClipString();
                    // The copied text is written exactly as the grid returned it; this method adds
                    // and changes nothing.
                    sw.Write(Contents);
                    // The old mode is restored before the file is closed and before the saved
                    // positions are selected again.
                    this.gridEX.SelectionMode = oldMode;

                    // The writer is closed before the question below, so the file is complete and
                    // released when the user chooses to open it.
                    sw.Close();
                    sw.Dispose();

                    // Restaure la sélection
                    this.gridEX.SelectedItems.Clear();
                    // The selection is rebuilt from the saved positions. A selection-only export
                    // therefore ends as it began, and after a full export the extra rows are
                    // dropped again.
                    foreach (int i in ilist)
                        this.gridEX.SelectedItems.Add(i);
                }
                catch (Exception exc)
                {
                    GIBox.Error("Erreur lors de l'export des données !\n" + exc.Message);
                    return;
                }

                // The offer to open the file is only reached after a successful write, because the
                // error path returns early.
                if (GIBox.Question_YesNo("L'export est terminé. Souhaitez-vous ouvrir le fichier créé ?") == DialogResult.Yes)
                    Tools.StartDefaultProcess(this.saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Initialise la Toolbar
        /// </summary>
        private void InitializeToolbar()
        {
            // Each read here mirrors one CommandActivated branch in the opposite direction. If a
            // command changes how it sets the grid, the matching read here must change too, or the
            // check marks drift after LoadView and ResetLayout.
            this.CommandGroupByBox.IsChecked = this.gridEX.GroupByBoxVisible;

            // Any filter mode other than None counts as filtering on.
            if (this.gridEX.FilterMode == FilterMode.None)
                this.CommandFilter.IsChecked = false;
            else
                this.CommandFilter.IsChecked = true;

            this.CommandAutoresize.IsChecked = this.gridEX.ColumnAutoResize;

            try
            {
                // If reading RecordNavigator throws, the error is dropped and the check keeps its
                // previous state.
                this.CommandRecordNavigator.IsChecked = this.gridEX.RecordNavigator;
            }
            catch { ;}

            try
            {
                // PreviewRow gets the same guard, and the read goes through RootTable just as the
                // write in CommandActivated does.
                this.CommandPreviewRow.IsChecked = this.gridEX.RootTable.PreviewRow;
            }
            catch { ;}

            // The mapping reads the grid back in the same order the commands set it. A TotalRow
            // that is not False, combined with a GroupTotals other than ExpandedGroup or Always,
            // leaves the three checks untouched.
            if (this.gridEX.TotalRow == InheritableBoolean.False)
            {
                this.CommandTotalRowNo.IsChecked = true;
                this.CommandTotalRowByGroup.IsChecked = false;
                this.CommandTotalRowGlobal.IsChecked = false;
            }
            else if (this.gridEX.GroupTotals == GroupTotals.ExpandedGroup)
            {
                this.CommandTotalRowNo.IsChecked = false;
                this.CommandTotalRowByGroup.IsChecked = true;
                this.CommandTotalRowGlobal.IsChecked = false;
            }
            else if (this.gridEX.GroupTotals == GroupTotals.Always)
            {
                this.CommandTotalRowNo.IsChecked = false;
                this.CommandTotalRowByGroup.IsChecked = false;
                this.CommandTotalRowGlobal.IsChecked = true;
            }

            // Only 0 to 3 frozen columns have a command. Any other count leaves the four checks as
            // they were.
            switch (this.gridEX.FrozenColumns)
            {
                // Example: a restored layout with two frozen columns lands in case 2 and checks
                // only CommandFreezeColumn2.
                case 0:
                    this.CommandFreezeColumn0.IsChecked = true;
                    this.CommandFreezeColumn1.IsChecked = false;
                    this.CommandFreezeColumn2.IsChecked = false;
                    this.CommandFreezeColumn3.IsChecked = false;
                    break;
                case 1:
                    this.CommandFreezeColumn0.IsChecked = false;
                    this.CommandFreezeColumn1.IsChecked = true;
                    this.CommandFreezeColumn2.IsChecked = false;
                    this.CommandFreezeColumn3.IsChecked = false;
                    break;
                case 2:
                    this.CommandFreezeColumn0.IsChecked = false;
                    this.CommandFreezeColumn1.IsChecked = false;
                    this.CommandFreezeColumn2.IsChecked = true;
                    this.CommandFreezeColumn3.IsChecked = false;
                    break;
                case 3:
                    this.CommandFreezeColumn0.IsChecked = false;
                    this.CommandFreezeColumn1.IsChecked = false;
                    this.CommandFreezeColumn2.IsChecked = false;
                    this.CommandFreezeColumn3.IsChecked = true;
                    break;
            }

            // Any view other than CardView counts as table view for these two marks.
            if (this.gridEX.View == Janus.Windows.GridEX.View.CardView)
            {
                this.CommandViewModeCard.Checked = Janus.Windows.UI.InheritableBoolean.True;
                this.CommandViewModeGrid.Checked = Janus.Windows.UI.InheritableBoolean.False;
            }
            else
            {
                this.CommandViewModeCard.Checked = Janus.Windows.UI.InheritableBoolean.False;
                this.CommandViewModeGrid.Checked = Janus.Windows.UI.InheritableBoolean.True;
            }

            // This runs last, after View has been read, so the enabled states match the view just
            // mirrored.
            this.UpdateViewModeButtonVisibility();
        }
        #endregion

        #region Autogenerated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components was passed to the GIGridEx constructor in InitializeComponent, so
            // whatever that constructor registered there is disposed along with the container.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs whether or not disposing is true.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates one main UICommand per action, with its text, image and, for toggles, the Check
        /// type, and registers these with commandManager. The two bars and the context menu get
        /// separate UICommand objects that carry only the same Key. The four GridEX event handlers
        /// above are also wired here, along with the grid's starting settings, such as automatic
        /// filter mode and the record navigator turned on, which LoadView then captures as the
        /// default layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridView));
            this.gridEX = new GARDETOR.Common.UI.Controls.GIGridEx(this.components);
            this.CommandPrint = new Janus.Windows.UI.CommandBars.UICommand("CommandPrint");
            this.CommandPreview = new Janus.Windows.UI.CommandBars.UICommand("CommandPreview");
            this.CommandFieldChoser = new Janus.Windows.UI.CommandBars.UICommand("CommandFieldChoser");
            this.CommandGroupByBox = new Janus.Windows.UI.CommandBars.UICommand("CommandGroupByBox");
            this.CommandFilter = new Janus.Windows.UI.CommandBars.UICommand("CommandFilter");
            this.TotalRowNo1 = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRowNo");
            this.TotalRowGlobal1 = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRowGlobal");
            this.TotalRowByGroup1 = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRowByGroup");
            this.CommandTotalRow = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRow");
            this.CommandTotalRowNo = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRowNo");
            this.CommandTotalRowGlobal = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRowGlobal");
            this.CommandTotalRowByGroup = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRowByGroup");
            this.CommandExport = new Janus.Windows.UI.CommandBars.UICommand("CommandExport");
            this.CommandAutoresize = new Janus.Windows.UI.CommandBars.UICommand("CommandAutoresize");
            this.CommandResetLayout = new Janus.Windows.UI.CommandBars.UICommand("CommandResetLayout");
            this.CommandViewModeGrid1 = new Janus.Windows.UI.CommandBars.UICommand("CommandViewModeGrid");
            this.CommandViewModeCard1 = new Janus.Windows.UI.CommandBars.UICommand("CommandViewModeCard");
            this.CommandViewMode = new Janus.Windows.UI.CommandBars.UICommand("CommandViewMode");
            this.CommandViewModeGrid = new Janus.Windows.UI.CommandBars.UICommand("CommandViewModeGrid");
            this.CommandViewModeCard = new Janus.Windows.UI.CommandBars.UICommand("CommandViewModeCard");
            this.CommandPreviewRow = new Janus.Windows.UI.CommandBars.UICommand("CommandPreviewRow");
            this.CommandRecordNavigator = new Janus.Windows.UI.CommandBars.UICommand("CommandRecordNavigator");
            this.CommandPlusMoins = new Janus.Windows.UI.CommandBars.UICommand("CommandPlusMoins");
            this.CommandFreezeColumn01 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumn0");
            this.CommandFreezeColumn11 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumn1");
            this.CommandFreezeColumn21 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumn2");
            this.CommandFreezeColumn31 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumn3");
            this.CommandFreezeColumns = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumns");
            this.CommandFreezeColumn0 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumn0");
            this.CommandFreezeColumn1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumn1");
            this.CommandFreezeColumn2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumn2");
            this.CommandFreezeColumn3 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumn3");
            this.CommandClearFilter = new Janus.Windows.UI.CommandBars.UICommand("CommandClearFilter");
            this.CommandExportTout = new Janus.Windows.UI.CommandBars.UICommand("CommandExportTout");
            this.CommandExport1 = new Janus.Windows.UI.CommandBars.UICommand("CommandExport");
            this.CommandExportTout1 = new Janus.Windows.UI.CommandBars.UICommand("CommandExportTout");
            this.CommandMenuExportCSV = new Janus.Windows.UI.CommandBars.UICommand("CommandMenuExportCSV");
            this.CommandViewMode1 = new Janus.Windows.UI.CommandBars.UICommand("CommandViewMode");
            this.FieldChoser1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFieldChoser");
            this.GroupByBox1 = new Janus.Windows.UI.CommandBars.UICommand("CommandGroupByBox");
            this.Filter1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFilter");
            this.CommandClearFilter1 = new Janus.Windows.UI.CommandBars.UICommand("CommandClearFilter");
            this.CommandPreviewRow1 = new Janus.Windows.UI.CommandBars.UICommand("CommandPreviewRow");
            this.CommandRecordNavigator1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRecordNavigator");
            this.TotalRow1 = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRow");
            this.CommandFreezeColumns1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumns");
            this.Autoresize1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAutoresize");
            this.CommandResetLayout1 = new Janus.Windows.UI.CommandBars.UICommand("CommandResetLayout");
            this.CommandPlusMoins1 = new Janus.Windows.UI.CommandBars.UICommand("CommandPlusMoins");
            this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("SeparatorFilter");
            this.CommandMenuExportCSV1 = new Janus.Windows.UI.CommandBars.UICommand("CommandMenuExportCSV");
            this.uiCommandBar2 = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("SeparatorGridTools");
            this.Print3 = new Janus.Windows.UI.CommandBars.UICommand("CommandPrint");
            this.Preview1 = new Janus.Windows.UI.CommandBars.UICommand("CommandPreview");
            this.Print1 = new Janus.Windows.UI.CommandBars.UICommand("CommandPrint");
            this.CommandExport2 = new Janus.Windows.UI.CommandBars.UICommand("CommandExport");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.Print2 = new Janus.Windows.UI.CommandBars.UICommand("CommandPrint");
            this.Preview2 = new Janus.Windows.UI.CommandBars.UICommand("CommandPreview");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandViewMode2 = new Janus.Windows.UI.CommandBars.UICommand("CommandViewMode");
            this.FieldChoser2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFieldChoser");
            this.GroupByBox2 = new Janus.Windows.UI.CommandBars.UICommand("CommandGroupByBox");
            this.Filter2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFilter");
            this.CommandClearFilter2 = new Janus.Windows.UI.CommandBars.UICommand("CommandClearFilter");
            this.CommandPreviewRow2 = new Janus.Windows.UI.CommandBars.UICommand("CommandPreviewRow");
            this.CommandRecordNavigator2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRecordNavigator");
            this.TotalRow2 = new Janus.Windows.UI.CommandBars.UICommand("CommandTotalRow");
            this.CommandFreezeColumns2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFreezeColumns");
            this.Autoresize2 = new Janus.Windows.UI.CommandBars.UICommand("CommandAutoresize");
            this.CommandResetLayout2 = new Janus.Windows.UI.CommandBars.UICommand("CommandResetLayout");
            this.CommandPlusMoins2 = new Janus.Windows.UI.CommandBars.UICommand("CommandPlusMoins");
            this.uiContextMenuGrille = new Janus.Windows.UI.CommandBars.UIContextMenu();
            ((System.ComponentModel.ISupportInitialize)(this.commandManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxBackground)).BeginInit();
            this.uiGroupBoxBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMain)).BeginInit();
            this.uiPanelMain.SuspendLayout();
            this.uiPanelMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuGrille)).BeginInit();
            this.SuspendLayout();
            // 
            // commandManager
            // 
            this.commandManager.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1,
            this.uiCommandBar2});
            this.commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandPrint,
            this.CommandPreview,
            this.CommandFieldChoser,
            this.CommandGroupByBox,
            this.CommandFilter,
            this.CommandTotalRow,
            this.CommandTotalRowNo,
            this.CommandTotalRowGlobal,
            this.CommandTotalRowByGroup,
            this.CommandExport,
            this.CommandAutoresize,
            this.CommandResetLayout,
            this.CommandViewMode,
            this.CommandViewModeGrid,
            this.CommandViewModeCard,
            this.CommandPreviewRow,
            this.CommandRecordNavigator,
            this.CommandPlusMoins,
            this.CommandFreezeColumns,
            this.CommandFreezeColumn0,
            this.CommandFreezeColumn1,
            this.CommandFreezeColumn2,
            this.CommandFreezeColumn3,
            this.CommandClearFilter,
            this.CommandExportTout,
            this.CommandMenuExportCSV});
            this.commandManager.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenuGrille});
            // 
            // uiGroupBoxBackground
            // 
            this.uiGroupBoxBackground.Controls.Add(this.gridEX);
            this.uiGroupBoxBackground.Size = new System.Drawing.Size(677, 345);
            // 
            // panelManager
            // 
            this.panelManager.AllowPanelDrag = false;
            this.panelManager.AllowPanelDrop = false;
            this.panelManager.DefaultPanelSettings.AutoHideButtonVisible = false;
            this.panelManager.DefaultPanelSettings.BorderPanel = false;
            this.panelManager.DefaultPanelSettings.CaptionVisible = false;
            this.panelManager.DefaultPanelSettings.CloseButtonVisible = false;
            this.uiPanelMain.Id = new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a");
            this.panelManager.Panels.Add(this.uiPanelMain);
            this.panelManager.BeginPanelInfo();
            this.panelManager.AddDockPanelInfo(new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(677, 345), true);
            this.panelManager.AddFloatingPanelInfo(new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.panelManager.AddFloatingPanelInfo(new System.Guid("5c9887e4-c9d2-4c93-bf38-a43b05158efa"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.panelManager.EndPanelInfo();
            // 
            // uiPanelMain
            // 
            this.uiPanelMain.Location = new System.Drawing.Point(3, 29);
            this.uiPanelMain.Size = new System.Drawing.Size(677, 345);
            // 
            // uiPanelMainContainer
            // 
            this.uiPanelMainContainer.Size = new System.Drawing.Size(677, 345);
            // 
            // gridEX
            // 
            this.gridEX.AlternatingColors = true;
            this.gridEX.BuiltInTextsData = resources.GetString("gridEX.BuiltInTextsData");
            this.gridEX.CheckedValues = ((System.Collections.IList)(resources.GetObject("gridEX.CheckedValues")));
            this.gridEX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX.DynamicFiltering = true;
            this.gridEX.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEX.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.gridEX.Location = new System.Drawing.Point(4, 4);
            this.gridEX.Name = "gridEX";
            this.gridEX.RecordNavigator = true;
            this.gridEX.SelectedValues = ((System.Collections.IList)(resources.GetObject("gridEX.SelectedValues")));
            this.gridEX.Size = new System.Drawing.Size(669, 337);
            this.gridEX.TabIndex = 0;
            this.gridEX.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.gridEX.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX_LoadingRow);
            this.gridEX.SelectionChanged += new System.EventHandler(this.gridEX_SelectionChanged);
            this.gridEX.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX_FormattingRow);
            this.gridEX.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX_RowDoubleClick);
            // 
            // CommandPrint
            // 
            this.CommandPrint.Image = ((System.Drawing.Image)(resources.GetObject("CommandPrint.Image")));
            this.CommandPrint.Key = "CommandPrint";
            this.CommandPrint.Name = "CommandPrint";
            this.CommandPrint.Text = "Imprimer";
            this.CommandPrint.ToolTipText = "Imprimer";
            // 
            // CommandPreview
            // 
            this.CommandPreview.Image = ((System.Drawing.Image)(resources.GetObject("CommandPreview.Image")));
            this.CommandPreview.Key = "CommandPreview";
            this.CommandPreview.Name = "CommandPreview";
            this.CommandPreview.Text = "Aperçu avant impression";
            this.CommandPreview.ToolTipText = "Aperçu avant impression";
            // 
            // CommandFieldChoser
            // 
            this.CommandFieldChoser.Image = ((System.Drawing.Image)(resources.GetObject("CommandFieldChoser.Image")));
            this.CommandFieldChoser.Key = "CommandFieldChoser";
            this.CommandFieldChoser.Name = "CommandFieldChoser";
            this.CommandFieldChoser.Text = "Champs";
            this.CommandFieldChoser.ToolTipText = "Champs";
            // 
            // CommandGroupByBox
            // 
            this.CommandGroupByBox.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandGroupByBox.Image = ((System.Drawing.Image)(resources.GetObject("CommandGroupByBox.Image")));
            this.CommandGroupByBox.Key = "CommandGroupByBox";
            this.CommandGroupByBox.Name = "CommandGroupByBox";
            this.CommandGroupByBox.Text = "Regrouper";
            this.CommandGroupByBox.ToolTipText = "Regrouper";
            // 
            // CommandFilter
            // 
            this.CommandFilter.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandFilter.Image = ((System.Drawing.Image)(resources.GetObject("CommandFilter.Image")));
            this.CommandFilter.Key = "CommandFilter";
            this.CommandFilter.Name = "CommandFilter";
            this.CommandFilter.Shortcut = System.Windows.Forms.Shortcut.F3;
            this.CommandFilter.Text = "Filtrer";
            this.CommandFilter.ToolTipText = "Filtrer";
            // 
            // TotalRowNo1
            // 
            this.TotalRowNo1.Key = "CommandTotalRowNo";
            this.TotalRowNo1.Name = "TotalRowNo1";
            // 
            // TotalRowGlobal1
            // 
            this.TotalRowGlobal1.Key = "CommandTotalRowGlobal";
            this.TotalRowGlobal1.Name = "TotalRowGlobal1";
            // 
            // TotalRowByGroup1
            // 
            this.TotalRowByGroup1.Key = "CommandTotalRowByGroup";
            this.TotalRowByGroup1.Name = "TotalRowByGroup1";
            // 
            // CommandTotalRow
            // 
            this.CommandTotalRow.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.TotalRowNo1,
            this.TotalRowGlobal1,
            this.TotalRowByGroup1});
            this.CommandTotalRow.Image = ((System.Drawing.Image)(resources.GetObject("CommandTotalRow.Image")));
            this.CommandTotalRow.Key = "CommandTotalRow";
            this.CommandTotalRow.Name = "CommandTotalRow";
            this.CommandTotalRow.Text = "Total";
            this.CommandTotalRow.ToolTipText = "Total";
            // 
            // CommandTotalRowNo
            // 
            this.CommandTotalRowNo.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandTotalRowNo.Key = "CommandTotalRowNo";
            this.CommandTotalRowNo.Name = "CommandTotalRowNo";
            this.CommandTotalRowNo.Text = "Aucun";
            this.CommandTotalRowNo.ToolTipText = "Aucun";
            // 
            // CommandTotalRowGlobal
            // 
            this.CommandTotalRowGlobal.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandTotalRowGlobal.Key = "CommandTotalRowGlobal";
            this.CommandTotalRowGlobal.Name = "CommandTotalRowGlobal";
            this.CommandTotalRowGlobal.Text = "Global";
            this.CommandTotalRowGlobal.ToolTipText = "Global";
            // 
            // CommandTotalRowByGroup
            // 
            this.CommandTotalRowByGroup.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandTotalRowByGroup.Key = "CommandTotalRowByGroup";
            this.CommandTotalRowByGroup.Name = "CommandTotalRowByGroup";
            this.CommandTotalRowByGroup.Text = "Par groupe";
            this.CommandTotalRowByGroup.ToolTipText = "Par groupe";
            // 
            // CommandExport
            // 
            this.CommandExport.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandExport.Icon")));
            this.CommandExport.Key = "CommandExport";
            this.CommandExport.Name = "CommandExport";
            this.CommandExport.Text = "Exporter les élements sélectionnés";
            this.CommandExport.ToolTipText = "Exporter";
            // 
            // CommandAutoresize
            // 
            this.CommandAutoresize.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandAutoresize.Image = ((System.Drawing.Image)(resources.GetObject("CommandAutoresize.Image")));
            this.CommandAutoresize.Key = "CommandAutoresize";
            this.CommandAutoresize.Name = "CommandAutoresize";
            this.CommandAutoresize.Text = "Redimensionnement automatique";
            this.CommandAutoresize.ToolTipText = "Redimensionnement automatique";
            // 
            // CommandResetLayout
            // 
            this.CommandResetLayout.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandResetLayout.Icon")));
            this.CommandResetLayout.Key = "CommandResetLayout";
            this.CommandResetLayout.Name = "CommandResetLayout";
            this.CommandResetLayout.Text = "Réinitialiser la grille";
            this.CommandResetLayout.ToolTipText = "Réinitialiser la grille";
            // 
            // CommandViewModeGrid1
            // 
            this.CommandViewModeGrid1.Key = "CommandViewModeGrid";
            this.CommandViewModeGrid1.Name = "CommandViewModeGrid1";
            // 
            // CommandViewModeCard1
            // 
            this.CommandViewModeCard1.Key = "CommandViewModeCard";
            this.CommandViewModeCard1.Name = "CommandViewModeCard1";
            // 
            // CommandViewMode
            // 
            this.CommandViewMode.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandViewModeGrid1,
            this.CommandViewModeCard1});
            this.CommandViewMode.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandViewMode.Icon")));
            this.CommandViewMode.Key = "CommandViewMode";
            this.CommandViewMode.Name = "CommandViewMode";
            this.CommandViewMode.Text = "Style d\'affichage";
            this.CommandViewMode.ToolTipText = "Style d\'affichage";
            // 
            // CommandViewModeGrid
            // 
            this.CommandViewModeGrid.Key = "CommandViewModeGrid";
            this.CommandViewModeGrid.Name = "CommandViewModeGrid";
            this.CommandViewModeGrid.Text = "Tableau";
            this.CommandViewModeGrid.ToolTipText = "Tableau";
            // 
            // CommandViewModeCard
            // 
            this.CommandViewModeCard.Key = "CommandViewModeCard";
            this.CommandViewModeCard.Name = "CommandViewModeCard";
            this.CommandViewModeCard.Text = "Carte de visite";
            this.CommandViewModeCard.ToolTipText = "Carte de visite";
            // 
            // CommandPreviewRow
            // 
            this.CommandPreviewRow.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandPreviewRow.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandPreviewRow.Icon")));
            this.CommandPreviewRow.Key = "CommandPreviewRow";
            this.CommandPreviewRow.Name = "CommandPreviewRow";
            this.CommandPreviewRow.Text = "Aperçu partiel";
            this.CommandPreviewRow.ToolTipText = "Aperçu partiel";
            // 
            // CommandRecordNavigator
            // 
            this.CommandRecordNavigator.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandRecordNavigator.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandRecordNavigator.Icon")));
            this.CommandRecordNavigator.Key = "CommandRecordNavigator";
            this.CommandRecordNavigator.Name = "CommandRecordNavigator";
            this.CommandRecordNavigator.Text = "Barre de navigation";
            this.CommandRecordNavigator.ToolTipText = "Barre de navigation";
            // 
            // CommandPlusMoins
            // 
            this.CommandPlusMoins.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandPlusMoins.Icon")));
            this.CommandPlusMoins.Key = "CommandPlusMoins";
            this.CommandPlusMoins.Name = "CommandPlusMoins";
            this.CommandPlusMoins.Text = "Réduire / déployer";
            this.CommandPlusMoins.ToolTipText = "Réduire / déployer";
            // 
            // CommandFreezeColumn01
            // 
            this.CommandFreezeColumn01.Key = "CommandFreezeColumn0";
            this.CommandFreezeColumn01.Name = "CommandFreezeColumn01";
            // 
            // CommandFreezeColumn11
            // 
            this.CommandFreezeColumn11.Key = "CommandFreezeColumn1";
            this.CommandFreezeColumn11.Name = "CommandFreezeColumn11";
            // 
            // CommandFreezeColumn21
            // 
            this.CommandFreezeColumn21.Key = "CommandFreezeColumn2";
            this.CommandFreezeColumn21.Name = "CommandFreezeColumn21";
            // 
            // CommandFreezeColumn31
            // 
            this.CommandFreezeColumn31.Key = "CommandFreezeColumn3";
            this.CommandFreezeColumn31.Name = "CommandFreezeColumn31";
            // 
            // CommandFreezeColumns
            // 
            this.CommandFreezeColumns.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandFreezeColumn01,
            this.CommandFreezeColumn11,
            this.CommandFreezeColumn21,
            this.CommandFreezeColumn31});
            this.CommandFreezeColumns.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandFreezeColumns.Icon")));
            this.CommandFreezeColumns.Key = "CommandFreezeColumns";
            this.CommandFreezeColumns.Name = "CommandFreezeColumns";
            this.CommandFreezeColumns.Text = "Nombre de colonnes figées";
            // 
            // CommandFreezeColumn0
            // 
            this.CommandFreezeColumn0.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandFreezeColumn0.Key = "CommandFreezeColumn0";
            this.CommandFreezeColumn0.Name = "CommandFreezeColumn0";
            this.CommandFreezeColumn0.Text = "Aucune";
            // 
            // CommandFreezeColumn1
            // 
            this.CommandFreezeColumn1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandFreezeColumn1.Key = "CommandFreezeColumn1";
            this.CommandFreezeColumn1.Name = "CommandFreezeColumn1";
            this.CommandFreezeColumn1.Text = "1 colonne";
            // 
            // CommandFreezeColumn2
            // 
            this.CommandFreezeColumn2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandFreezeColumn2.Key = "CommandFreezeColumn2";
            this.CommandFreezeColumn2.Name = "CommandFreezeColumn2";
            this.CommandFreezeColumn2.Text = "2 colonnes";
            // 
            // CommandFreezeColumn3
            // 
            this.CommandFreezeColumn3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this.CommandFreezeColumn3.Key = "CommandFreezeColumn3";
            this.CommandFreezeColumn3.Name = "CommandFreezeColumn3";
            this.CommandFreezeColumn3.Text = "3 colonnes";
            // 
            // CommandClearFilter
            // 
            this.CommandClearFilter.Image = ((System.Drawing.Image)(resources.GetObject("CommandClearFilter.Image")));
            this.CommandClearFilter.Key = "CommandClearFilter";
            this.CommandClearFilter.Name = "CommandClearFilter";
            this.CommandClearFilter.Text = "Effacer les filtres";
            // 
            // CommandExportTout
            // 
            this.CommandExportTout.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandExportTout.Icon")));
            this.CommandExportTout.Key = "CommandExportTout";
            this.CommandExportTout.Name = "CommandExportTout";
            this.CommandExportTout.Text = "Exporter toute la grille";
            // 
            // CommandExport1
            // 
            this.CommandExport1.Key = "CommandExport";
            this.CommandExport1.Name = "CommandExport1";
            // 
            // CommandExportTout1
            // 
            this.CommandExportTout1.Key = "CommandExportTout";
            this.CommandExportTout1.Name = "CommandExportTout1";
            // 
            // CommandMenuExportCSV
            // 
            this.CommandMenuExportCSV.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandExport1,
            this.CommandExportTout1});
            this.CommandMenuExportCSV.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Text;
            this.CommandMenuExportCSV.Icon = ((System.Drawing.Icon)(resources.GetObject("CommandMenuExportCSV.Icon")));
            this.CommandMenuExportCSV.Key = "CommandMenuExportCSV";
            this.CommandMenuExportCSV.Name = "CommandMenuExportCSV";
            this.CommandMenuExportCSV.Text = "Exporter en CSV";
            // 
            // CommandViewMode1
            // 
            this.CommandViewMode1.Key = "CommandViewMode";
            this.CommandViewMode1.Name = "CommandViewMode1";
            // 
            // FieldChoser1
            // 
            this.FieldChoser1.Key = "CommandFieldChoser";
            this.FieldChoser1.Name = "FieldChoser1";
            // 
            // GroupByBox1
            // 
            this.GroupByBox1.Key = "CommandGroupByBox";
            this.GroupByBox1.Name = "GroupByBox1";
            // 
            // Filter1
            // 
            this.Filter1.Key = "CommandFilter";
            this.Filter1.Name = "Filter1";
            // 
            // CommandClearFilter1
            // 
            this.CommandClearFilter1.Key = "CommandClearFilter";
            this.CommandClearFilter1.Name = "CommandClearFilter1";
            // 
            // CommandPreviewRow1
            // 
            this.CommandPreviewRow1.Key = "CommandPreviewRow";
            this.CommandPreviewRow1.Name = "CommandPreviewRow1";
            // 
            // CommandRecordNavigator1
            // 
            this.CommandRecordNavigator1.Key = "CommandRecordNavigator";
            this.CommandRecordNavigator1.Name = "CommandRecordNavigator1";
            // 
            // TotalRow1
            // 
            this.TotalRow1.Key = "CommandTotalRow";
            this.TotalRow1.Name = "TotalRow1";
            // 
            // CommandFreezeColumns1
            // 
            this.CommandFreezeColumns1.Key = "CommandFreezeColumns";
            this.CommandFreezeColumns1.Name = "CommandFreezeColumns1";
            // 
            // Autoresize1
            // 
            this.Autoresize1.Key = "CommandAutoresize";
            this.Autoresize1.Name = "Autoresize1";
            // 
            // CommandResetLayout1
            // 
            this.CommandResetLayout1.Key = "CommandResetLayout";
            this.CommandResetLayout1.Name = "CommandResetLayout1";
            // 
            // CommandPlusMoins1
            // 
            this.CommandPlusMoins1.Key = "CommandPlusMoins";
            this.CommandPlusMoins1.Name = "CommandPlusMoins1";
            // 
            // uiCommandBar1
            // 
            this.uiCommandBar1.CommandManager = this.commandManager;
            this.uiCommandBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandViewMode1,
            this.CommandRecordNavigator1,
            this.FieldChoser1,
            this.GroupByBox1,
            this.TotalRow1,
            this.CommandFreezeColumns1,
            this.Autoresize1,
            this.CommandPreviewRow1,
            this.CommandResetLayout1,
            this.Separator5,
            this.Filter1,
            this.CommandClearFilter1,
            this.CommandPlusMoins1});
            this.uiCommandBar1.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.Text;
            this.uiCommandBar1.FloatingLocation = new System.Drawing.Point(64, 165);
            this.uiCommandBar1.FloatingSize = new System.Drawing.Size(275, 22);
            this.uiCommandBar1.Key = "Propriétés d\'affichage";
            this.uiCommandBar1.Location = new System.Drawing.Point(106, 0);
            this.uiCommandBar1.MergeRowOrder = 0;
            this.uiCommandBar1.Name = "uiCommandBar1";
            this.uiCommandBar1.RowIndex = 0;
            this.uiCommandBar1.Size = new System.Drawing.Size(326, 26);
            this.uiCommandBar1.TabIndex = 0;
            this.uiCommandBar1.Text = "Propriétés d\'affichage";
            // 
            // Separator5
            // 
            this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator5.Key = "SeparatorFilter";
            this.Separator5.Name = "Separator5";
            // 
            // CommandMenuExportCSV1
            // 
            this.CommandMenuExportCSV1.Key = "CommandMenuExportCSV";
            this.CommandMenuExportCSV1.Name = "CommandMenuExportCSV1";
            // 
            // uiCommandBar2
            // 
            this.uiCommandBar2.CommandManager = this.commandManager;
            this.uiCommandBar2.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandMenuExportCSV1,
            this.Separator1,
            this.Print3,
            this.Preview1});
            this.uiCommandBar2.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.Text;
            this.uiCommandBar2.FloatingLocation = new System.Drawing.Point(38, 134);
            this.uiCommandBar2.FloatingSize = new System.Drawing.Size(83, 22);
            this.uiCommandBar2.Key = "Outils";
            this.uiCommandBar2.Location = new System.Drawing.Point(0, 0);
            this.uiCommandBar2.MergeRowOrder = 0;
            this.uiCommandBar2.Name = "uiCommandBar2";
            this.uiCommandBar2.RowIndex = 0;
            this.uiCommandBar2.Size = new System.Drawing.Size(106, 26);
            this.uiCommandBar2.TabIndex = 1;
            this.uiCommandBar2.Text = "Outils";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "SeparatorGridTools";
            this.Separator1.Name = "Separator1";
            // 
            // Print3
            // 
            this.Print3.Key = "CommandPrint";
            this.Print3.Name = "Print3";
            // 
            // Preview1
            // 
            this.Preview1.Key = "CommandPreview";
            this.Preview1.Name = "Preview1";
            // 
            // Print1
            // 
            this.Print1.Key = "CommandPrint";
            this.Print1.Name = "Print1";
            // 
            // CommandExport2
            // 
            this.CommandExport2.Key = "CommandExport";
            this.CommandExport2.Name = "CommandExport2";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // Print2
            // 
            this.Print2.Key = "CommandPrint";
            this.Print2.Name = "Print2";
            // 
            // Preview2
            // 
            this.Preview2.Key = "CommandPreview";
            this.Preview2.Name = "Preview2";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // CommandViewMode2
            // 
            this.CommandViewMode2.Key = "CommandViewMode";
            this.CommandViewMode2.Name = "CommandViewMode2";
            // 
            // FieldChoser2
            // 
            this.FieldChoser2.Key = "CommandFieldChoser";
            this.FieldChoser2.Name = "FieldChoser2";
            // 
            // GroupByBox2
            // 
            this.GroupByBox2.Key = "CommandGroupByBox";
            this.GroupByBox2.Name = "GroupByBox2";
            // 
            // Filter2
            // 
            this.Filter2.Key = "CommandFilter";
            this.Filter2.Name = "Filter2";
            // 
            // CommandClearFilter2
            // 
            this.CommandClearFilter2.Key = "CommandClearFilter";
            this.CommandClearFilter2.Name = "CommandClearFilter2";
            // 
            // CommandPreviewRow2
            // 
            this.CommandPreviewRow2.Key = "CommandPreviewRow";
            this.CommandPreviewRow2.Name = "CommandPreviewRow2";
            // 
            // CommandRecordNavigator2
            // 
            this.CommandRecordNavigator2.Key = "CommandRecordNavigator";
            this.CommandRecordNavigator2.Name = "CommandRecordNavigator2";
            // 
            // TotalRow2
            // 
            this.TotalRow2.Key = "CommandTotalRow";
            this.TotalRow2.Name = "TotalRow2";
            // 
            // CommandFreezeColumns2
            // 
            this.CommandFreezeColumns2.Key = "CommandFreezeColumns";
            this.CommandFreezeColumns2.Name = "CommandFreezeColumns2";
            // 
            // Autoresize2
            // 
            this.Autoresize2.Key = "CommandAutoresize";
            this.Autoresize2.Name = "Autoresize2";
            // 
            // CommandResetLayout2
            // 
            this.CommandResetLayout2.Key = "CommandResetLayout";
            this.CommandResetLayout2.Name = "CommandResetLayout2";
            // 
            // CommandPlusMoins2
            // 
            this.CommandPlusMoins2.Key = "CommandPlusMoins";
            this.CommandPlusMoins2.Name = "CommandPlusMoins2";
            // 
            // uiContextMenuGrille
            // 
            this.uiContextMenuGrille.CommandManager = this.commandManager;
            this.uiContextMenuGrille.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandExport2,
            this.Separator2,
            this.Print2,
            this.Preview2,
            this.Separator3,
            this.CommandViewMode2,
            this.FieldChoser2,
            this.GroupByBox2,
            this.Filter2,
            this.CommandClearFilter2,
            this.CommandPreviewRow2,
            this.CommandRecordNavigator2,
            this.TotalRow2,
            this.CommandFreezeColumns2,
            this.Autoresize2,
            this.CommandResetLayout2,
            this.CommandPlusMoins2});
            this.uiContextMenuGrille.Key = "UiContextMenuListeTemplate";
            // 
            // GridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GridView";
            this.Size = new System.Drawing.Size(683, 377);
            this.Controls.SetChildIndex(this.uiPanelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.commandManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxBackground)).EndInit();
            this.uiGroupBoxBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMain)).EndInit();
            this.uiPanelMain.ResumeLayout(false);
            this.uiPanelMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuGrille)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This container is handed to GIGridEx at creation and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Fields with a trailing digit are placements of the main commands on bar 1, bar 2 or the
        /// context menu. They carry only a Key and a Name.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar1;
        /// <summary>
        /// These are the placements on bar 1, Propriétés d'affichage, in the order they are added
        /// to uiCommandBar1.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandViewMode1;
        private Janus.Windows.UI.CommandBars.UICommand FieldChoser1;
        private Janus.Windows.UI.CommandBars.UICommand GroupByBox1;
        private Janus.Windows.UI.CommandBars.UICommand Filter1;
        private Janus.Windows.UI.CommandBars.UICommand CommandClearFilter1;
        private Janus.Windows.UI.CommandBars.UICommand CommandPreviewRow1;
        private Janus.Windows.UI.CommandBars.UICommand CommandRecordNavigator1;
        private Janus.Windows.UI.CommandBars.UICommand TotalRow1;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumns1;
        private Janus.Windows.UI.CommandBars.UICommand Autoresize1;
        private Janus.Windows.UI.CommandBars.UICommand CommandResetLayout1;
        private Janus.Windows.UI.CommandBars.UICommand CommandPlusMoins1;
        private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar2;
        /// <summary>
        /// These are the placements on bar 2: the CSV menu, a separator, then print and preview.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandMenuExportCSV1;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand Print3;
        private Janus.Windows.UI.CommandBars.UICommand Preview1;

        /// <summary>
        /// The main commands start here. They are registered with commandManager, hold the text,
        /// icons and check state, and are the ones whose Key CommandActivated compares against.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandPrint;
        private Janus.Windows.UI.CommandBars.UICommand CommandPreview;
        private Janus.Windows.UI.CommandBars.UICommand CommandFieldChoser;
        private Janus.Windows.UI.CommandBars.UICommand CommandGroupByBox;
        private Janus.Windows.UI.CommandBars.UICommand CommandFilter;
        private Janus.Windows.UI.CommandBars.UICommand CommandTotalRow;
        /// <summary>
        /// These are the child entries of the CommandTotalRow drop-down. Their keys lead to the
        /// None, Global and By group branches.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand TotalRowNo1;
        private Janus.Windows.UI.CommandBars.UICommand TotalRowGlobal1;
        private Janus.Windows.UI.CommandBars.UICommand TotalRowByGroup1;
        private Janus.Windows.UI.CommandBars.UICommand CommandTotalRowNo;
        private Janus.Windows.UI.CommandBars.UICommand CommandTotalRowGlobal;
        private Janus.Windows.UI.CommandBars.UICommand CommandTotalRowByGroup;
        private Janus.Windows.UI.CommandBars.UICommand CommandExport;
        private Janus.Windows.UI.CommandBars.UICommand CommandAutoresize;
        private Janus.Windows.UI.CommandBars.UICommand CommandResetLayout;
        private Janus.Windows.UI.CommandBars.UICommand CommandViewMode;
        /// <summary>
        /// These are the child entries of CommandViewMode, one for table view and one for card
        /// view.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandViewModeGrid1;
        private Janus.Windows.UI.CommandBars.UICommand CommandViewModeCard1;
        private Janus.Windows.UI.CommandBars.UICommand CommandViewModeGrid;
        private Janus.Windows.UI.CommandBars.UICommand CommandViewModeCard;
        private Janus.Windows.UI.CommandBars.UICommand CommandPreviewRow;
        private Janus.Windows.UI.CommandBars.UICommand CommandRecordNavigator;
        private Janus.Windows.UI.CommandBars.UICommand CommandPlusMoins;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumns;
        /// <summary>
        /// These are the child entries of CommandFreezeColumns, one for each frozen-column count
        /// from 0 to 3.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumn01;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumn11;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumn21;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumn31;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumn0;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumn1;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumn2;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumn3;
        private Janus.Windows.UI.CommandBars.UICommand CommandClearFilter;
        private Janus.Windows.UI.CommandBars.UICommand CommandExportTout;
        private Janus.Windows.UI.CommandBars.UICommand CommandMenuExportCSV;
        /// <summary>
        /// These are the child entries of the CSV menu: one exports the selection only and the
        /// other the whole grid.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandExport1;
        private Janus.Windows.UI.CommandBars.UICommand CommandExportTout1;
        private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenuGrille;
        /// <summary>
        /// These are the context-menu placements. The context menu repeats most bar commands but
        /// offers CommandExport directly instead of the CSV menu.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandExport2;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand Print2;
        private Janus.Windows.UI.CommandBars.UICommand Preview2;
        private Janus.Windows.UI.CommandBars.UICommand Separator3;
        private Janus.Windows.UI.CommandBars.UICommand CommandViewMode2;
        private Janus.Windows.UI.CommandBars.UICommand FieldChoser2;
        private Janus.Windows.UI.CommandBars.UICommand GroupByBox2;
        private Janus.Windows.UI.CommandBars.UICommand Filter2;
        private Janus.Windows.UI.CommandBars.UICommand CommandClearFilter2;
        private Janus.Windows.UI.CommandBars.UICommand CommandPreviewRow2;
        private Janus.Windows.UI.CommandBars.UICommand CommandRecordNavigator2;
        private Janus.Windows.UI.CommandBars.UICommand TotalRow2;
        private Janus.Windows.UI.CommandBars.UICommand CommandFreezeColumns2;
        private Janus.Windows.UI.CommandBars.UICommand Autoresize2;
        private Janus.Windows.UI.CommandBars.UICommand CommandResetLayout2;
        private Janus.Windows.UI.CommandBars.UICommand CommandPlusMoins2;
        private Janus.Windows.UI.CommandBars.UICommand Print1;
        /// <summary>
        /// Grille 
        /// </summary>
        protected GARDETOR.Common.UI.Controls.GIGridEx gridEX;
        /// <summary>
        /// This separator on bar 1 divides the layout commands from the filter and expand-collapse
        /// commands.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand Separator5;
        #endregion
    }
}
