/*
 * Extends the DevExpress GridView with a right-click menu (copy, field chooser, print, preview,
 * expand and collapse all), Ctrl+C copy, and helpers that add configured columns, summaries, Excel
 * export and drag-and-drop row reordering. Layout persistence goes through an
 * IConteneurGraphiqueManager. When its ActiveLayout changes, the view restores that layout, and
 * SaveLayoutGrid serializes the current layout into a stream handed back to the manager. Print,
 * preview and export all first call PrintConfig, which sets the print options on this view and on
 * same-type detail templates. Helpers that register repository items or touch GridControl need the
 * view to be attached to a grid first.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.DragDrop;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GARDETOR.Common.UI.V3.Grid
{
    public class BravavelGridView : GridView
    {
        /// <summary>
        /// Backing field for the layout manager. The property setter keeps the event subscription
        /// in step with it, and Dispose disposes it.
        /// </summary>
        private IConteneurGraphiqueManager _ConteneurGraphiqueManager;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Chains to the grid constructor with no grid, so the menu and key handlers are wired
        /// either way.
        /// </summary>
        public BravavelGridView() : this(null as GridControl)
        {
        }

        /// <summary>
        /// Handlers are subscribed once per instance, so every menu opening and key press in the
        /// view goes through PopupMenu and GridView_KeyDown.
        /// </summary>
        public BravavelGridView(GridControl grid) : base(grid)
        {
            this.PopupMenuShowing += PopupMenu;

            this.KeyDown += GridView_KeyDown;
        }

        /// <summary>
        /// Reports this class's own name as the view name to the grid framework, rather than the
        /// base GridView name.
        /// </summary>
        protected override string ViewName
        {
            get
            {
                return "BravavelGridView";
            }
        }

        /// <summary>
        /// Assigning the same manager again does nothing. A new manager makes the old one stop
        /// driving the layout, receives the view's current Name as NomConteneur, and from then on
        /// triggers a layout restore whenever its ActiveLayout changes.
        /// </summary>
        public IConteneurGraphiqueManager ConteneurGraphiqueManager
        {
            get
            {
                return _ConteneurGraphiqueManager;
            }
            set
            {
                if (_ConteneurGraphiqueManager != value)
                {
                    if (_ConteneurGraphiqueManager != null)
                    {
                        _ConteneurGraphiqueManager.PropertyChanged -= OnChangedDefaultLayout;
                    }
                    _ConteneurGraphiqueManager = value;

                    if (_ConteneurGraphiqueManager != null)
                    {
                        // Name is copied at assignment time, so the view must already be named
                        // when the manager is set. Renaming the view later does not update
                        // NomConteneur.
                        _ConteneurGraphiqueManager.NomConteneur = this.Name;
                        _ConteneurGraphiqueManager.PropertyChanged += OnChangedDefaultLayout;
                    }
                }
            }
        }

        /// <summary>
        /// Only ActiveLayout changes matter. Other property notifications from the manager leave
        /// the grid untouched.
        /// </summary>
        private void OnChangedDefaultLayout(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(IConteneurGraphiqueManager.ActiveLayout))
            {
                InitializeLayoutGrid(sender, propertyChangedEventArgs);
            }
        }

        /// <summary>
        /// Initialise : 
        /// 1) l'affichage du Footer
        /// 2) la désactivation des Détails avec Master
        /// 3) l'affichage du navigateur intégré
        /// 4) la désactivation du menu lors du clique sur les colonnes/footer/groupPanel 
        /// 5) la hauteur automatique des en-têtes de colonnes
        /// </summary>
        public void DefaultConfig()
        {
            // GridControl is dereferenced here, so DefaultConfig must run after the view is
            // attached to a grid.
            OptionsView.ShowFooter = true;
            OptionsDetail.EnableMasterViewMode = false;
            GridControl.UseEmbeddedNavigator = true;
            OptionsMenu.EnableColumnMenu = false;
            OptionsMenu.EnableFooterMenu = false;
            OptionsMenu.EnableGroupPanelMenu = false;
            OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
        }

        /// <summary>
        /// Ctrl+C copies the focused cell's display text instead of the default copy. Marking the
        /// event handled stops the key from being processed further.
        /// </summary>
        private void GridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                CopyCell(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The items are appended every time the menu opens. A hit on a data row gets "Copier"
        /// first, and every hit gets the view-wide actions.
        /// </summary>
        private void PopupMenu(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null)
            {
                // When the grid supplies no menu for the clicked area, a fresh one is created so
                // the view-wide items can still be shown.
                e.Menu = new GridViewMenu(this);
            }

            // Menu des actions dispo dans le GotFocus 
            if (e.HitInfo.InRow)
            {
                e.Menu.Items.Add(new DXMenuItem("Copier", CopyCell));
            }

            // Menu des actions dispo sur l'objet GridView en lui même 
            e.Menu.Items.Add(new DXMenuItem("Champs", AfficheColonneChooser));
            e.Menu.Items.Add(new DXMenuItem("Imprimer", PrintGrid));
            e.Menu.Items.Add(new DXMenuItem("Aperçu avant impression", PreviewGrid));
            e.Menu.Items.Add(new DXMenuItem("Tout déplier", Expand));
            e.Menu.Items.Add(new DXMenuItem("Tout réduire", Reduire));
        }

        /// <summary>
        /// Keeps the current PrintSelectedRowsOnly value but forces details and groups to print
        /// expanded, then opens the print dialog. PreviewGrid does the same before showing the
        /// preview.
        /// </summary>
        private void PrintGrid(object sender, EventArgs e)
        {
            PrintConfig(OptionsPrint.PrintSelectedRowsOnly, true);
            PrintDialog();
        }

        private void PreviewGrid(object sender, EventArgs e)
        {
            PrintConfig(OptionsPrint.PrintSelectedRowsOnly, true);
            ShowRibbonPrintPreview();
        }

        /// <summary>
        /// Ignores its arguments and always reads ActiveLayout from the manager, so it needs
        /// ConteneurGraphiqueManager to be set.
        /// </summary>
        private void InitializeLayoutGrid(object sender, EventArgs e)
        {
            InitialiserLayoutGrid(ConteneurGraphiqueManager.ActiveLayout);
        }

        private void InitialiserLayoutGrid(Stream pLayout)
        {
            // A stream that cannot be read leaves the current layout as it is.
            if (pLayout.CanRead)
            {
                // The stream passed in is rewound, so the layout is read from its start.
                pLayout.Seek(0, SeekOrigin.Begin);
                RestoreLayoutFromStream(pLayout, new OptionsLayoutGrid());
            }
        }

        /// <summary>
        /// Restores the manager's DefaultLayout through the same path as ActiveLayout, for example
        /// to undo a user's customisations.
        /// </summary>
        public void ReinitialiserLayoutGrid()
        {
            InitialiserLayoutGrid(ConteneurGraphiqueManager.DefaultLayout);
        }

        /// <summary>
        /// Serializes the current layout (columns, widths, order and the like, per
        /// OptionsLayoutGrid) into memory and passes it to the manager under e.IdVue. The stream is
        /// disposed as soon as Save returns, so the manager must finish reading it inside that
        /// call.
        /// </summary>
        public void SaveLayoutGrid(object sender, VuePersonaliseeSavedEventArgs e)
        {
            // On delock le read et on le delock automatiquement a la fin du using
            using (MemoryStream lLayoutGridString = new MemoryStream())
            {
                //Pour etre sur de bien commencer a 0
                lLayoutGridString.Seek(0, SeekOrigin.Begin);
                SaveLayoutToStream(lLayoutGridString, new OptionsLayoutGrid());
                // SaveLayoutToStream leaves the position at the end. Rewinding lets the manager
                // read the layout from its first byte instead of finding nothing to read.
                lLayoutGridString.Seek(0, SeekOrigin.Begin);
                ConteneurGraphiqueManager.Save(e.IdVue, lLayoutGridString);
            }
        }

        /// <summary>
        /// Expands group rows, then asks each row handle from 0 to RowCount-1 to open its detail
        /// view.
        /// </summary>
        private void Expand(System.Object sender, System.EventArgs e)
        {
            ExpandAllGroups();
            for (int i = 0; i < RowCount; i++)
            {
                ExpandMasterRow(i);
            }
        }

        /// <summary>
        /// Collapses group rows and every open detail view, the reverse of Expand.
        /// </summary>
        private void Reduire(System.Object sender, System.EventArgs e)
        {
            CollapseAllGroups();
            CollapseAllDetails();
        }

        /// <summary>
        /// Called with null arguments from the Ctrl+C handler. An empty or null display text leaves
        /// the clipboard as it was.
        /// </summary>
        private void CopyCell(object sender, System.EventArgs e)
        {
            string lText = GetFocusedDisplayText();
            if (!string.IsNullOrEmpty(lText))
            {
                Clipboard.SetText(lText);
            }
        }

        /// <summary>
        /// Opens the built-in customization form, where hidden columns can be dragged back into
        /// view.
        /// </summary>
        private void AfficheColonneChooser(object sender, EventArgs e)
        {
            ShowCustomization();
        }

        /// <summary>
        /// Obtient les lignes dont la checkBox est cochée
        /// </summary>
        public List<T> GetCheckedRows<T>()
        {
            // Collects the data objects of the selected rows and skips negative handles, which
            // DevExpress uses for group rows. Example: selected handles [-1, 0, 3] yield the
            // objects of rows 0 and 3. The cast to T throws if a row's object is of another type.
            var _checked = new List<T>();

            foreach (int selected in GetSelectedRows())
            {
                if (selected >= 0)
                {
                    _checked.Add((T)GetRow(selected));
                }
            }
            return _checked;
        }

        /// <summary>
        /// Sélectionner la ligne selon l'objet de la datasource
        /// Marche aussi pour la multisélection
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pDataRow"></typeparam>
        public void SelectRowByData<T>(T pDataRow)
        {
            // Scans data rows from handle 0 to DataRowCount-1 and selects the first row whose
            // object Equals pDataRow. Later equal rows stay unselected. The existing selection is
            // kept, so repeated calls add rows to it. A null argument does nothing.
            if (pDataRow != null)
            {
                for (int selected = 0; selected < DataRowCount; selected++)
                {
                    var row = (T)GetRow(selected);
                    if (pDataRow.Equals(row))
                    {
                        SelectRow(selected);
                        break;
                    }
                }
            }

            return;
        }

        /// <summary> 
        /// Désélectionner la ligne selon l'objet de la datasource
        /// Marche aussi pour la multisélection
        /// </summary> 
        /// <typeparam name="T"></typeparam> 
        /// <param name="pDataRow"></typeparam>
        public void UnSelectRowByData<T>(T pDataRow)
        {
            // Only currently selected rows are searched, and only the first equal one is
            // unselected. A null argument, or an object not in the selection, changes nothing.
            if(pDataRow != null)
            {
                foreach (int selected in GetSelectedRows())
                {
                    var row = (T)GetRow(selected);
                    if (pDataRow.Equals(row))
                    {
                        UnselectRow(selected);
                        break;
                    }
                }
            }            

            return;
        }

        /// <summary>
        /// Ajouter une colonne avec des cases à cocher
        /// </summary>
        public void AddColumnSelector()
        {
            // Turns on the check-box selector column, 23 pixels wide. The rows checked in it are
            // what GetCheckedRows returns.
            OptionsSelection.MultiSelect = true;
            OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            OptionsSelection.CheckBoxSelectorColumnWidth = 23;
        }

        /// <summary>
        /// Ajouter une colonne standard
        /// </summary>
        public GridColumn AddColumn(string i_Caption, string i_FieldName, UnboundColumnType i_Type, bool i_IsVisible, bool pReadOnly = true)
        {
            // Columns are read-only unless pReadOnly is false. i_Type goes into UnboundType, so
            // UnboundColumnType.Bound keeps the column bound to i_FieldName, and any other value
            // makes it an unbound column of that type.
            GridColumn lColumn = new GridColumn()
            {
                Caption = i_Caption,
                FieldName = i_FieldName,
                UnboundType = i_Type,
                Visible = i_IsVisible,
            };
            lColumn.OptionsColumn.AllowEdit = !pReadOnly;
            Columns.Add(lColumn);
            return lColumn;
        }

        /// <summary>
        /// Ajouter une colonne standard en V2.37.2
        /// </summary>
        public GridColumn AddColumn(BravavelGridViewColumn pBravavelGridViewColumn)
        {
            // Same as the parameter overload, but everything, including Width, comes from one
            // BravavelGridViewColumn descriptor.
            GridColumn lColumn = new GridColumn()
            {
                Caption = pBravavelGridViewColumn.Caption,
                FieldName = pBravavelGridViewColumn.FieldName,
                UnboundType = pBravavelGridViewColumn.BoundType,
                Visible = pBravavelGridViewColumn.Visible,
                Width = pBravavelGridViewColumn.Width
            };
            lColumn.OptionsColumn.AllowEdit = !pBravavelGridViewColumn.ReadOnly;
            Columns.Add(lColumn);
            return lColumn;
        }

        /// <summary>
        /// Ajouter une colonne avec width dynamique afin de ne pas perdre le contenu
        /// </summary>
        public GridColumn AddColumnWithMinWidth(string i_Caption, string i_FieldName, UnboundColumnType i_Type, bool i_IsVisible, int pMinWidth, bool pReadOnly = true)
        {
            // MinWidth keeps the user or auto-width from shrinking the column below pMinWidth
            // pixels.
            GridColumn lColumn = new GridColumn()
            {
                Caption = i_Caption,
                FieldName = i_FieldName,
                UnboundType = i_Type,
                Visible = i_IsVisible,
                MinWidth = pMinWidth
            };
            lColumn.OptionsColumn.AllowEdit = !pReadOnly;
            Columns.Add(lColumn);
            return lColumn;
        }

        /// <summary>
        /// Ajouter une colonne qui affiche une image
        /// </summary>
        public GridColumn AddColumnImage(string i_Caption, string i_FieldName, UnboundColumnType i_Type, bool i_IsVisible, bool pReadOnly = true)
        {
            // Builds the column through AddColumn and then swaps its editor for a picture editor.
            // Clip mode shows the image at its own size, cropped to the cell, and the empty
            // NullText leaves null cells blank. The editor is registered with
            // GridControl.RepositoryItems, which needs an attached grid.
            GridColumn lColumnImage = AddColumn(i_Caption, i_FieldName, i_Type, i_IsVisible, pReadOnly);
            RepositoryItemPictureEdit lRepositoryItemPictureEdit =
                new RepositoryItemPictureEdit
                {
                    SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip,
                    NullText = ""
                };
            lColumnImage.ColumnEdit = lRepositoryItemPictureEdit;
            GridControl.RepositoryItems.Add(lRepositoryItemPictureEdit);
            return lColumnImage;
        }

        /// <summary>
        /// Ajouter une colonne qui affiche une image
        /// </summary>
        public GridColumn AddColumnTextImage(string i_Caption, string i_FieldName, UnboundColumnType i_Type, bool i_IsVisible, bool pReadOnly = true, Image pImageDefaut = null)
        {
            // The cell still shows its text, with pImageDefaut drawn on the near side. A null
            // image gives a plain text column.
            GridColumn lColumnImage = AddColumn(i_Caption, i_FieldName, i_Type, i_IsVisible, pReadOnly);
            RepositoryItemTextEdit lRepositoryItemTextEdit = 
                new RepositoryItemTextEdit();
            lColumnImage.ColumnEdit = lRepositoryItemTextEdit;
            GridControl.RepositoryItems.Add(lRepositoryItemTextEdit);
            lRepositoryItemTextEdit.ContextImageOptions.Alignment = ContextImageAlignment.Near;
            lRepositoryItemTextEdit.ContextImageOptions.Image = pImageDefaut;
            return lColumnImage;
        }

        /// <summary>
        /// Ajouter une colonne avec un bouton au clic
        /// </summary>
        public RepositoryItemButtonEdit AddColumnAvecBouton(string i_Caption, string i_FieldName, object pImage, string pToolTip)
        {
            // Hides the text part so the cell shows only the single glyph button, after removing
            // the editor's default button. An Image is used as is, and an SvgImage is scaled to
            // 16×16. Any other object leaves the button without a glyph. The column is at most 50
            // pixels wide and always shows its button. The repository item, not the column, is
            // returned, so the caller can attach to its button events.
            var lBouton = new RepositoryItemButtonEdit();
            lBouton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            lBouton.Buttons.Clear();
            var lEditorBouton = new DevExpress.XtraEditors.Controls.EditorButton();
            lEditorBouton.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            if (pImage is Image)
            {
                lEditorBouton.ImageOptions.Image = (Image)pImage;
            }
            else if (pImage is DevExpress.Utils.Svg.SvgImage)
            {
                lEditorBouton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)pImage;
                lEditorBouton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            }
            
            lEditorBouton.ToolTip = pToolTip;
            lBouton.Buttons.Add(lEditorBouton);
            GridControl.RepositoryItems.Add(lBouton);
            var lColumn = new GridColumn()
            {
                MaxWidth = 50,
                Caption = i_Caption,
                FieldName = i_FieldName,
                Visible = true,
                ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways,
                ColumnEdit = lBouton,
                UnboundType = UnboundColumnType.Object
            };
            Columns.Add(lColumn);
            return lBouton;
        }

        /// <summary>
        /// Ajoute une colonne avec des tags affichés à l'intérieur
        /// </summary>
        public RepositoryItemTokenEdit AddColumnTag(string i_Caption, string i_FieldName, UnboundColumnType i_Type, bool i_IsVisible, Dictionary<Guid, string> pLstTag)
        {
            // Read-only token editor limited to one line. Each dictionary entry becomes a token
            // whose value is the Guid key and whose text is the string, so cell values must be
            // lists of those Guids to show as tags.
            RepositoryItemTokenEdit lRepositoryItemTokenEdit = new RepositoryItemTokenEdit()
            {                
                AutoHeightMode = TokenEditAutoHeightMode.RestrictedExpand,
                MaxExpandLines = 1,
                EditValueType = TokenEditValueType.List,
                ReadOnly = true
            };
            GridColumn lColumn;
            foreach (KeyValuePair<Guid, string> kvp in pLstTag)
            {
                lRepositoryItemTokenEdit.Tokens.Add(new TokenEditToken() { Description = kvp.Value, Value = kvp.Key });
            }
            
            GridControl.RepositoryItems.Add(lRepositoryItemTokenEdit);
            lColumn = new GridColumn()
            {
                Caption = i_Caption,
                FieldName = i_FieldName,
                Visible = i_IsVisible,
                ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways,
                ColumnEdit = lRepositoryItemTokenEdit,
                UnboundType = i_Type
            };
            Columns.Add(lColumn);
            return lRepositoryItemTokenEdit;
        }

        /// <summary>
        /// Attache les événements DragOver, DragDrop
        /// </summary>
        /// <param name="pBm">BehaviorManager - manager qui gère le comportement </br>
        ///                   du participant Drag and Drop.</param>
        /// <param name="pGrid">GridView - source et cible du drag and drop.</param>
        public void AllowDragAndDrop(ref BehaviorManager pBm, ref BravavelGridView pGrid)
        {
            // pGrid's DragDropBehavior must already be registered in pBm. Each call subscribes the
            // drop handlers again, so calling twice runs each drop twice. Neither ref argument is
            // reassigned.
            DragDropBehavior lDragDropBehavior = pBm.GetBehavior<DragDropBehavior>(pGrid);
            lDragDropBehavior.DragDrop += onDragDrop;
            lDragDropBehavior.DragOver += onDragOver;
        }

        /// <summary>
        /// Copies the grid-aware insert position, indicator, action and cursor, computed by
        /// DevExpress for the hovered row, into the generic drag arguments.
        /// </summary>
        private void onDragOver(object sender, DevExpress.Utils.DragDrop.DragOverEventArgs e)
        {
            DragOverGridEventArgs args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
            e.InsertType = args.InsertType;
            e.InsertIndicatorLocation = args.InsertIndicatorLocation;
            e.Action = args.Action;
            Cursor.Current = args.Cursor;
            args.Handled = true;
        }

        /// <summary>
        /// Only reorders rows inside one view whose data source is a DataTable. Drops from another
        /// view, and cancelled drags, are ignored. Each dragged row is moved by copying its
        /// ItemArray into a new DataRow, removing the original and inserting the copy at the
        /// computed index.
        /// </summary>
        private void onDragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            GridView target = e.Target as GridView;
            GridView source = e.Source as GridView;
            if (e.Action == DevExpress.Utils.DragDrop.DragDropActions.Cancel || target != source)
                return;
                                                             
            DataTable dt = (source.GridControl.DataSource as DataTable);
            // Hit-tests at the current cursor position to find the row under the drop point.
            System.Drawing.Point mousePositionOnGrid = target.GridControl.PointToClient(Cursor.Position);
            GridHitInfo lHitInfo = target.CalcHitInfo(mousePositionOnGrid);
            int[] gridRows = e.GetData<int[]>();            
            int currentRow = lHitInfo.RowHandle;
            // Target index in the DataTable. If the drop lands outside any valid row, the last
            // table index is used instead. Example: with 10 rows, a drop below the last row gives
            // 9.
            int currentRowDataSource = target.IsValidRowHandle(currentRow) ? target.GetDataSourceRowIndex(currentRow) : dt.Rows.Count - 1;
            List<DataRow> sourceRows = new List<DataRow>();
            // The DataRow objects are captured before any removal, because each removal shifts the
            // indexes of the rows below it.
            foreach (int row in gridRows)
            {
                int sourceRowDataSource = source.GetDataSourceRowIndex(row);
                DataRow sourceRow = dt.Rows[sourceRowDataSource];
                sourceRows.Add(sourceRow);
            }

            int indexToInsert;
            switch (e.InsertType)
            {
                case InsertType.After:
                    // Example, moving down: rows 1 and 2 dropped after row 5 give index 5.
                    // Removing row 1 shifts the others up, its copy goes to index 5, and the same
                    // is done for row 2, leaving them in order right after the old row 5. Moving
                    // up (rows 6 and 7 after row 2) starts at index 3.
                    indexToInsert = currentRowDataSource < gridRows[0] ? currentRowDataSource + 1 : currentRowDataSource;
                    for (int i = 0; i < sourceRows.Count; i++)
                    {
                        DataRow oldRow = sourceRows[i];
                        DataRow newRow = dt.NewRow();
                        newRow.ItemArray = oldRow.ItemArray;
                        // Each row is copied, removed and re-inserted in forward order; when moving
                        // upward the index advances with each row so the block keeps its order.
                        dt.Rows.Remove(oldRow);
                        dt.Rows.InsertAt(newRow, currentRowDataSource < gridRows[0] ? indexToInsert + i : indexToInsert);
                    }
                    break;
                case InsertType.Before:
                    // Example, moving down: rows 1 and 2 dropped before row 6 give index 5. Row
                    // 2's copy goes in at 5, then row 1's at 4, leaving 1 then 2 just before the
                    // old row 6.
                    indexToInsert = currentRowDataSource > gridRows[gridRows.Length - 1] ? currentRowDataSource - 1: currentRowDataSource;                    
                    // Rows are inserted in reverse order. Example: dropping rows 5 and 6 before row 2
                    // inserts 6 then 5 at index 2; when moving downward the index goes back one with
                    // each row, since each removal shifts the rows below it up.
                    for (int i = sourceRows.Count - 1; i >= 0; i--)
                    {
                        DataRow oldRow = sourceRows[i];
                        DataRow newRow = dt.NewRow();
                        newRow.ItemArray = oldRow.ItemArray;
                        dt.Rows.Remove(oldRow);
                        dt.Rows.InsertAt(newRow, currentRowDataSource > gridRows[gridRows.Length - 1] ? indexToInsert - (sourceRows.Count - 1 - i) : indexToInsert);
                    }
                    break;
                default:
                    indexToInsert = -1;
                    break;
            }
            // The table index is turned back into a row handle, which is focused and selected. In
            // the traced cases this lands on a moved row: the first one, except for Before moving
            // down, where it is the last.
            int newRowHandle = target.GetRowHandle(indexToInsert);
            target.FocusedRowHandle = newRowHandle;
            target.SelectRow(target.FocusedRowHandle);
        }

        /// <summary>
        /// resume l'information situé sur chaque ligne ou resume la colonne avec un type de résumé (moyenne, somme, etc.) </br>
        /// exemple d'appel pour resume des durée : AddSummary(SummaryItemType.Custom, "Duration", "{0:dd\\ hh\\:mm\\:ss}", lColumnDuration);
        /// </summary>  
        /// <param name="i_SummaryType">type de résumé</param>
        /// <param name="i_ColumnToCompute">colonne concernée par le calcul</param>
        /// <param name="i_CaptionTemplate">affichage de la valeur résumé</param> 
        /// <param name="i_Column">colonne ou l'on veut ajouter un résumé</param> 
        public void AddSummary(SummaryItemType i_SummaryType, string i_ColumnToCompute, string i_CaptionTemplate, ref GridColumn i_Column)
        {
            // Adds a footer summary to i_Column that is computed from the field named
            // i_ColumnToCompute, so a summary can be shown under one column while aggregating
            // another. It is visible only when the footer is shown, as DefaultConfig enables.
            GridColumnSummaryItem item = new GridColumnSummaryItem(i_SummaryType, i_ColumnToCompute, i_CaptionTemplate);            
            i_Column.Summary.Add(item);
        }

        /// <summary>
        /// exporter le GridViex en XLS, XLSX, CSV
        /// </summary>   
        public void ExportExcel(bool pSelection, bool pChildTable)
        {
            // The filter lists xlsx, csv and xls in that order. The default file name is "Export_"
            // followed by the current time in the format dd-MM-yy_hh-mm-ss.
            XtraSaveFileDialog lFileDialog = new XtraSaveFileDialog();
            // set file filter
            lFileDialog.Filter = "Excel Files|*.xlsx|Excel Files|*.csv|Excel Files|*.xls";
            // set if extensions can be in middle of name
            lFileDialog.SupportMultiDottedExtensions = true;
            // set name of save file
            lFileDialog.FileName = new System.Text.StringBuilder("Export_")
                .Append(DateTime.Now.ToString("dd-MM-yy_hh-mm-ss")).ToString();
            PrintConfig(pSelection, pChildTable);
            // PrintConfig has already run, so the selection and detail options are set before the
            // file is written. Cancelling the dialog writes nothing, and so does a name whose
            // extension matches none of the three cases.
            if (lFileDialog.ShowDialog() == DialogResult.OK)
            {
                switch (Path.GetExtension(lFileDialog.FileName))
                {
                    case ".xlsx":
                        GridControl.ExportToXlsx(lFileDialog.FileName, new DevExpress.XtraPrinting.XlsxExportOptionsEx
                        {
                            ExportType = DevExpress.Export.ExportType.WYSIWYG
                        });
                        break;
                    case ".csv":
                        GridControl.ExportToCsv(lFileDialog.FileName, new DevExpress.XtraPrinting.CsvExportOptionsEx
                        {
                            ExportType = DevExpress.Export.ExportType.WYSIWYG
                        });
                        break;
                    case ".xls":
                        GridControl.ExportToXls(lFileDialog.FileName);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the same print options on this view and repeats them on each detail level template
        /// whose exact type is BravavelGridView. Headers may always wrap onto several lines.
        /// </summary>
        private void PrintConfig(bool pSelection, bool pChildTable)
        {
            OptionsPrint.PrintSelectedRowsOnly = pSelection;
            OptionsPrint.ExpandAllDetails = pChildTable;
            OptionsPrint.ExpandAllGroups = pChildTable;
            OptionsPrint.PrintDetails = pChildTable;
            OptionsPrint.AllowMultilineHeaders = true;

            // Only direct children of the level tree are visited, and the exact-type test skips
            // templates of derived classes.
            foreach(BravavelGridView lGridView in GridControl.LevelTree.Nodes.Where(n => n.LevelTemplate.GetType() == typeof(BravavelGridView)).Select(n => n.LevelTemplate))
            {
                lGridView.OptionsPrint.PrintSelectedRowsOnly = pSelection;
                lGridView.OptionsPrint.ExpandAllDetails = pChildTable;
                lGridView.OptionsPrint.ExpandAllGroups = pChildTable;
                lGridView.OptionsPrint.PrintDetails = pChildTable;
                lGridView.OptionsPrint.AllowMultilineHeaders = true;
            }
        }

        #region Dispose
        /// <summary> 
        /// Libérez toutes les ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the view also disposes its layout manager, so a manager must not be shared
            // with a view that outlives this one.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            _ConteneurGraphiqueManager?.Dispose();
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
        #endregion //Dispose
    }
}
