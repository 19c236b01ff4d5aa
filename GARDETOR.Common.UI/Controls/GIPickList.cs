/*
 * A two-list picker control: the left list view holds chosen items and the right one holds
 * candidates, and each row carries its source object in Tag. Setting SelectedItems, SuggestedItems
 * or DisplayMember stores the objects in the two ArrayList fields and rebuilds both list views
 * through BindUI. After that, the button clicks and drag-and-drop change only the list views, and
 * the SelectedItems getter reads the chosen objects back from the rows. SelectionMode decides
 * whether picking removes a candidate (MoveItems) or leaves it in place (CopyItems). Each pick or
 * unpick first raises a cancellable event, then SelectedItemsChanged, then ItemsSelected or
 * ItemsDeselected with the affected objects.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;

#endregion Using Directives

namespace GARDETOR.Common.UI.Controls
{
    public class GIPickList : UserControl
    {
        #region Constructors

        public GIPickList()
        {
            InitializeComponent();
            // The three styles turn on double-buffered painting, so clearing and refilling the
            // lists does not flicker the control's own surface.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Occurs while the items are selecting (before select)
        /// </summary>
        public event CancelEventHandler ItemsSelecting;

        /// <summary>
        /// Occurs while the items are deselecting (before deselect)
        /// </summary>
        public event CancelEventHandler ItemsDeselecting;

        /// <summary>
        /// Occurs while the items are selected
        /// </summary>
        public event ItemsEventHandler ItemsSelected;

        /// <summary>
        /// Occurs while the items are deselected
        /// </summary>
        public event ItemsEventHandler ItemsDeselected;

        /// <summary>
        /// Occurs when selected item is changed
        /// </summary>
        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// Occurs when suggested item is changed
        /// </summary>
        public event EventHandler SuggestedItemChanged;

        /// <summary>
        /// Occurs when selected items are changed
        /// </summary>
        public event EventHandler SelectedItemsChanged;

        /// <summary>
        /// Occurs when user activate an item with mouse or enter key
        /// </summary>
        public event ItemEventHandler ItemActivated;

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets or sets the title of selected item.
        /// </summary>
        /// <value>The title of Selected item.</value>
        public string SelectedItemsTitle
        {
            get { return this.labelSelected.Text; }
            set { this.labelSelected.Text = value; }
        }

        /// <summary>
        /// Gets or sets the title of suggested item.
        /// </summary>
        /// <value>The title of Suggested item.</value>
        public string SuggestedItemsTitle
        {
            get { return this.labelSuggested.Text; }
            set { this.labelSuggested.Text = value; }
        }

        /// <summary>
        /// Gets or sets the images used to show in each item.
        /// </summary>
        /// <value>The image list.</value>
        public ImageList ImageListItems
        {
            // The getter reads only the selected list, while the setter gives both lists the same
            // image list, because every row uses image index 0.
            get { return this.listViewSelectedItems.SmallImageList; }
            set
            {
                this.listViewSelectedItems.SmallImageList = value;
                this.listViewSuggestedItems.SmallImageList = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of selected items.
        /// </summary>
        /// <value>The selected items.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ICollection SelectedItems
        {
            // The field is rebuilt from the Tag of each row in the selected list, so it picks up
            // button and drag changes; the field itself is returned, not a copy.
            get
            {
                this._selectedItems = new ArrayList();
                foreach (ListViewItem item in this.listViewSelectedItems.Items)
                    this._selectedItems.Add(item.Tag);
                return this._selectedItems;
            }
            set
            {
                // A null value leaves the selection empty; the items are copied, so later changes
                // to the caller's collection do not reach the control.
                this._selectedItems = new ArrayList();
                if (value != null)
                    foreach (object item in value)
                        this._selectedItems.Add(item);
                this.BindUI();
            }
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            // Returns the Tag of the first selected row, or null when nothing is selected; with
            // several rows selected, only the first counts.
            get
            {
                return (this.listViewSelectedItems.SelectedItems.Count > 0 ? this.listViewSelectedItems.SelectedItems[0].Tag : null);
            }
        }

        /// <summary>
        /// Gets or sets the collection of suggested items.
        /// </summary>
        /// <value>The suggested items.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ICollection SuggestedItems
        {
            // Returns the live field, which button and drag moves do not update; it holds the list
            // exactly as it was last set.
            get { return this._suggestedItems; }
            set
            {
                // The input is copied before the field is cleared, so passing this control's own
                // SuggestedItems collection back in does not empty it before it is read.
                ICollection source = (value != null ? new ArrayList(value) : null);
                this._suggestedItems.Clear();
                if (source != null)
                    foreach (object item in source)
                        this._suggestedItems.Add(item);
                this.BindUI();
            }
        }

        /// <summary>
        /// Gets the suggested item.
        /// </summary>
        /// <value>The suggested item.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SuggestedItem
        {
            get
            {
                return (this.listViewSuggestedItems.SelectedItems.Count > 0 ? this.listViewSuggestedItems.SelectedItems[0].Tag : null);
            }
        }

        /// <summary>
        /// Gets or sets the display member.
        /// </summary>
        /// <value>The display member.</value>
        public string DisplayMember
        {
            get { return this._displayMember; }
            set
            {
                // Changing the display text rebuilds both lists so each row's text is recomputed.
                this._displayMember = value;
                this.BindUI();
            }
        }

        /// <summary>
        /// Gets or sets the selection mode.
        /// </summary>
        /// <value>The selection mode.</value>
        public PickListSelectionMode SelectionMode
        {
            get { return this._selectionMode; }
            // Setting the mode does not rebind, so it takes effect on the next BindUI and on later
            // clicks and drops.
            set { this._selectionMode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [multiple select].
        /// </summary>
        /// <value><c>true</c> if [multiple select]; otherwise, <c>false</c>.</value>
        public bool MultipleSelect
        {
            // The getter reads only the selected list, but the setter applies the value to both
            // lists.
            get { return this.listViewSelectedItems.MultiSelect; }
            set
            {
                this.listViewSelectedItems.MultiSelect = value;
                this.listViewSuggestedItems.MultiSelect = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Rebuilds the suggested list first, then the selected list, from the two backing fields.
        /// The selected list comes from _selectedItems, which holds user moves only as of the last
        /// SelectedItems get or set.
        /// </summary>
        private void BindUI()
        {
            this.BindUISuggested();
            this.BindUISelected();
        }

        private void BindUISuggested()
        {
            this.listViewSuggestedItems.Items.Clear();
            foreach (object o in this._suggestedItems)
            {
                // In MoveItems mode a candidate already chosen is left out, matched by Equals
                // through Contains. In CopyItems mode every candidate is shown, and the list
                // view's ascending sort orders the rows by text.
                if (this._selectionMode != PickListSelectionMode.MoveItems || !(this._selectedItems.Contains(o)))
                    this.listViewSuggestedItems.Items.Add(this.getItemFromObject(o));
            }
            this.updateButtonVisibility();
        }

        private void BindUISelected()
        {
            this.listViewSelectedItems.Items.Clear();
            foreach (object o in this._selectedItems)
            {
                this.listViewSelectedItems.Items.Add(this.getItemFromObject(o));
            }
            this.updateButtonVisibility();
        }

        #region contorols event handlers

        /// <summary>
        /// Forwards the list view's selection change, then refreshes which buttons can act on the
        /// new selection.
        /// </summary>
        private void listViewSelectedItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SelectedItemChanged != null)
                this.SelectedItemChanged(this, new System.EventArgs());
            this.updateButtonVisibility();
        }

        private void listViewSuggestedItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SuggestedItemChanged != null)
                this.SuggestedItemChanged(this, new System.EventArgs());
            this.updateButtonVisibility();
        }

        /// <summary>
        /// Raises ItemsSelecting first; a handler that sets Cancel stops the pick before any row
        /// moves.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            CancelEventArgs ce = new CancelEventArgs();

            if (this.ItemsSelecting != null)
                this.ItemsSelecting(this, ce);

            if (!ce.Cancel)
            {
                // The objects are captured before any rows are removed, because removal would
                // empty the selection being read.
                ICollection selectedObjects = this.getObjectFromItem(this.listViewSuggestedItems.SelectedItems);
                foreach (ListViewItem item in this.listViewSuggestedItems.SelectedItems)
                    this.listViewSelectedItems.Items.Add((ListViewItem)item.Clone());
                if (this._selectionMode == PickListSelectionMode.MoveItems)
                    foreach (ListViewItem item in (new ArrayList(this.listViewSuggestedItems.SelectedItems)))
                        this.listViewSuggestedItems.Items.Remove(item);
                this.updateButtonVisibility();

                if (this.SelectedItemsChanged != null)
                    this.SelectedItemsChanged(this, new System.EventArgs());
                if (this.ItemsSelected != null)
                    this.ItemsSelected(this, new ItemsEventArgs(selectedObjects));
            }
        }

        /// <summary>
        /// Same cancel-then-act pattern as picking, in the other direction.
        /// </summary>
        private void buttonDeselect_Click(object sender, EventArgs e)
        {
            CancelEventArgs ce = new CancelEventArgs();

            if (this.ItemsDeselecting != null)
                this.ItemsDeselecting(this, ce);

            if (!ce.Cancel)
            {
                ICollection deselectedObjects = this.getObjectFromItem(this.listViewSelectedItems.SelectedItems);
                // Only MoveItems mode returns the rows to the candidates; in CopyItems mode the
                // candidate list still holds them, so the rows are simply dropped.
                if (this._selectionMode == PickListSelectionMode.MoveItems)
                    foreach (ListViewItem item in this.listViewSelectedItems.SelectedItems)
                        this.listViewSuggestedItems.Items.Add((ListViewItem)item.Clone());
                foreach (ListViewItem item in (new ArrayList(this.listViewSelectedItems.SelectedItems)))
                    this.listViewSelectedItems.Items.Remove(item);
                this.updateButtonVisibility();

                if (this.SelectedItemsChanged != null)
                    this.SelectedItemsChanged(this, new System.EventArgs());
                if (this.ItemsDeselected != null)
                    this.ItemsDeselected(this, new ItemsEventArgs(deselectedObjects));
            }
        }

        /// <summary>
        /// Runs only while the button is enabled, which means exactly one row is selected and it is
        /// not first. For example, a row at index 2 is removed and reinserted at index 1.
        /// </summary>
        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            int destinationIndex = this.listViewSelectedItems.SelectedIndices[0] - 1;
            ListViewItem selectedItem = this.listViewSelectedItems.SelectedItems[0];
            this.listViewSelectedItems.Items.Remove(selectedItem);
            this.listViewSelectedItems.Items.Insert(destinationIndex, selectedItem);
            this.updateButtonVisibility();

            if (this.SelectedItemsChanged != null)
                this.SelectedItemsChanged(this, new System.EventArgs());
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            // Runs only when exactly one row is selected and it is not last. For a row at index 1
            // of three, removal leaves two rows and inserting at 2 places it at the end.
            int destinationIndex = this.listViewSelectedItems.SelectedIndices[0] + 1;
            ListViewItem selectedItem = this.listViewSelectedItems.SelectedItems[0];
            this.listViewSelectedItems.Items.Remove(selectedItem);
            this.listViewSelectedItems.Items.Insert(destinationIndex, selectedItem);
            this.updateButtonVisibility();

            if (this.SelectedItemsChanged != null)
                this.SelectedItemsChanged(this, new System.EventArgs());
        }

        /// <summary>
        /// Select needs a candidate selected and DeSelect needs a chosen row selected. Up and down
        /// need exactly one chosen row: up when its index is above 0, down when it is below the
        /// last index. With three rows and index 2 selected, 2 &lt; 2 is false, so down is
        /// disabled.
        /// </summary>
        private void updateButtonVisibility()
        {
            this.uiButtonSelect.Enabled = (this.listViewSuggestedItems.SelectedItems.Count > 0);
            this.uiButtonDeSelect.Enabled = (this.listViewSelectedItems.SelectedItems.Count > 0);
            this.uiButtonMoveUp.Enabled = (this.listViewSelectedItems.SelectedItems.Count == 1 && this.listViewSelectedItems.SelectedIndices[0] > 0);
            this.uiButtonMoveDown.Enabled = (this.listViewSelectedItems.SelectedItems.Count == 1 && this.listViewSelectedItems.SelectedIndices[0] > -1 && this.listViewSelectedItems.SelectedIndices[0] < (this.listViewSelectedItems.Items.Count - 1));
        }

        /// <summary>
        /// Splits the width into two equal lists around a button column with 8-pixel gaps. For a
        /// 553×272 control with 41×31 buttons, ListWidth is (553−57)/2 = 248, the buttons sit at x
        /// 256, and the right list starts at x 305. The lists are 256 high, and the stack of four
        /// buttons starts at y (256−148)/2 = 54.
        /// </summary>
        private void PickList_Resize(object sender, EventArgs e)
        {
            int ListWidth = (this.Width - (this.uiButtonSelect.Width + 16)) / 2;
            int ListHeight = this.Height - 16;

            int MiddleColumn = ListWidth + 8;
            int RightColumn = MiddleColumn + this.uiButtonSelect.Width + 8;
            int ButtonHeight = this.uiButtonSelect.Height;
            int ButtonTop = (ListHeight - (4 * ButtonHeight + 24)) / 2;
            // Only the selected list's size is changed; it keeps its position at the top left from
            // InitializeComponent.
            this.listViewSelectedItems.Size = new Size(ListWidth, ListHeight);
            this.listViewSuggestedItems.Location = new Point(RightColumn, 16);
            this.listViewSuggestedItems.Size = new Size(ListWidth, ListHeight);
            this.uiButtonSelect.Location = new Point(MiddleColumn, ButtonTop);
            this.uiButtonDeSelect.Location = new Point(MiddleColumn, ButtonTop + ButtonHeight + 8);
            this.uiButtonMoveUp.Location = new Point(MiddleColumn, ButtonTop + 2 * (ButtonHeight + 8));
            this.uiButtonMoveDown.Location = new Point(MiddleColumn, ButtonTop + 3 * (ButtonHeight + 8));
            this.labelSuggested.Location = new Point(RightColumn, this.labelSuggested.Top);
            // The single column is kept 4 pixels narrower than its list.
            this.listViewSelectedItems.Columns[0].Width = ListWidth - 4;
            this.listViewSuggestedItems.Columns[0].Width = ListWidth - 4;
        }

        private void listViewSelectedItems_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only the row under the mouse is dragged, even when several are selected; leaving the
            // chosen list is always offered as a move.
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void listViewSuggestedItems_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // In CopyItems mode a candidate dragged out is offered as a copy, because it stays in
            // the candidate list.
            if (this._selectionMode == PickListSelectionMode.CopyItems)
                this.DoDragDrop(e.Item, DragDropEffects.Copy);
            else
                this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void listViewSelectedItems_DragOver(object sender, DragEventArgs e)
        {
            ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            // Rows dropped back onto their own list are refused, so dragging cannot reorder a
            // list; data that is not a ListViewItem is refused too.
            if (item == null || item.ListView == this.listViewSelectedItems)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Copy | DragDropEffects.Move;
        }

        private void listViewSuggestedItems_DragOver(object sender, DragEventArgs e)
        {
            ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (item == null || item.ListView == this.listViewSuggestedItems)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // In CopyItems mode a drop here only unpicks a row, so only Move is offered.
            if (this._selectionMode == PickListSelectionMode.CopyItems)
            {
                e.Effect = DragDropEffects.Move;
                return;
            }
            e.Effect = DragDropEffects.Copy | DragDropEffects.Move;
        }

        private void listViewSelectedItems_DragDrop(object sender, DragEventArgs e)
        {
            // ItemsSelecting is raised before the dropped data is checked, so handlers see it even
            // when the drop then returns without changes.
            CancelEventArgs ce = new CancelEventArgs();

            if (this.ItemsSelecting != null)
                this.ItemsSelecting(this, ce);

            if (!ce.Cancel)
            {
                ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                if (item == null)
                    return;
                if (item.ListView == this.listViewSelectedItems)
                    return;
                this.listViewSelectedItems.Items.Add((ListViewItem)item.Clone());
                if (this._selectionMode == PickListSelectionMode.MoveItems)
                    this.listViewSuggestedItems.Items.RemoveAt(item.Index);
                if (this.SelectedItemsChanged != null)
                    this.SelectedItemsChanged(this, new System.EventArgs());
                if (this.ItemsSelected != null)
                    this.ItemsSelected(this, new ItemsEventArgs(new object[] { item.Tag }));
            }
        }

        private void listViewSuggestedItems_DragDrop(object sender, DragEventArgs e)
        {
            CancelEventArgs ce = new CancelEventArgs();

            if (this.ItemsDeselecting != null)
                this.ItemsDeselecting(this, ce);

            if (!ce.Cancel)
            {
                ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                if (item == null)
                    return;
                if (item.ListView == this.listViewSuggestedItems)
                    return;
                if (this._selectionMode == PickListSelectionMode.MoveItems)
                    this.listViewSuggestedItems.Items.Add((ListViewItem)item.Clone());
                // The chosen row is removed in both modes; only MoveItems puts a clone back among
                // the candidates.
                this.listViewSelectedItems.Items.RemoveAt(item.Index);
                if (this.SelectedItemsChanged != null)
                    this.SelectedItemsChanged(this, new System.EventArgs());
                if (this.ItemsDeselected != null)
                    this.ItemsDeselected(this, new ItemsEventArgs(new object[] { item.Tag }));
            }
        }
        #endregion contorols event handlers

        #region private methods

        /// <summary>
        /// The row text comes from Tools.GetTextFromFormatString with DisplayMember. The tooltip
        /// repeats the text, so a row cut off by the column width can still be read in full.
        /// </summary>
        private ListViewItem getItemFromObject(object o)
        {
            ListViewItem item = new ListViewItem(Tools.GetTextFromFormatString(o, this.DisplayMember));
            // Every row uses the first image of ImageListItems.
            item.ImageIndex = 0;
            item.Tag = o;
            item.ToolTipText = item.Text;
            return item;
        }

        /// <summary>
        /// Collects each selected row's Tag in the order of the selection collection.
        /// </summary>
        private ICollection getObjectFromItem(ListView.SelectedListViewItemCollection l)
        {
            ArrayList a = new ArrayList();
            foreach (ListViewItem item in l)
                a.Add(item.Tag);
            return a;
        }

        #endregion private methods

        private void listViewSelectedItems_ItemActivate(object sender, System.EventArgs e)
        {
            // Fires only when a handler is attached and the first selected row has a non-null Tag.
            if (this.ItemActivated != null && this.SelectedItem != null)
                this.ItemActivated(this, new ItemEventArgs(this.SelectedItem));
        }

        private void listViewSuggestedItems_ItemActivate(object sender, System.EventArgs e)
        {
            // Same rule for the candidate list, using SuggestedItem.
            if (this.ItemActivated != null && this.SuggestedItem != null)
                this.ItemActivated(this, new ItemEventArgs(this.SuggestedItem));
        }

        #endregion Methods

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two labels, two detail-view list views with one header-less column each, and
        /// four buttons taking images from imageListgreen by index. All list view, button and
        /// resize handlers are wired only here. The candidate list sorts ascending, and both lists
        /// accept drops and keep their selection visible without focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GIPickList));
            this.labelSelected = new System.Windows.Forms.Label();
            this.labelSuggested = new System.Windows.Forms.Label();
            this.listViewSelectedItems = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.listViewSuggestedItems = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.uiButtonSelect = new Janus.Windows.EditControls.UIButton();
            this.imageListgreen = new System.Windows.Forms.ImageList(this.components);
            this.uiButtonDeSelect = new Janus.Windows.EditControls.UIButton();
            this.uiButtonMoveUp = new Janus.Windows.EditControls.UIButton();
            this.uiButtonMoveDown = new Janus.Windows.EditControls.UIButton();
            this.imageListblue = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // labelSelected
            // 
            this.labelSelected.AutoSize = true;
            this.labelSelected.Location = new System.Drawing.Point(-3, 0);
            this.labelSelected.Name = "labelSelected";
            this.labelSelected.Size = new System.Drawing.Size(55, 13);
            this.labelSelected.TabIndex = 11;
            this.labelSelected.Text = "Selected :";
            // 
            // labelSuggested
            // 
            this.labelSuggested.AutoSize = true;
            this.labelSuggested.Location = new System.Drawing.Point(300, 0);
            this.labelSuggested.Name = "labelSuggested";
            this.labelSuggested.Size = new System.Drawing.Size(64, 13);
            this.labelSuggested.TabIndex = 12;
            this.labelSuggested.Text = "Suggested :";
            // 
            // listViewSelectedItems
            // 
            this.listViewSelectedItems.AllowDrop = true;
            this.listViewSelectedItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listViewSelectedItems.FullRowSelect = true;
            this.listViewSelectedItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewSelectedItems.HideSelection = false;
            this.listViewSelectedItems.Location = new System.Drawing.Point(0, 16);
            this.listViewSelectedItems.Name = "listViewSelectedItems";
            this.listViewSelectedItems.ShowItemToolTips = true;
            this.listViewSelectedItems.Size = new System.Drawing.Size(250, 256);
            this.listViewSelectedItems.TabIndex = 13;
            this.listViewSelectedItems.UseCompatibleStateImageBehavior = false;
            this.listViewSelectedItems.View = System.Windows.Forms.View.Details;
            this.listViewSelectedItems.ItemActivate += new System.EventHandler(this.listViewSelectedItems_ItemActivate);
            this.listViewSelectedItems.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewSelectedItems_ItemDrag);
            this.listViewSelectedItems.SelectedIndexChanged += new System.EventHandler(this.listViewSelectedItems_SelectedIndexChanged);
            this.listViewSelectedItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewSelectedItems_DragDrop);
            this.listViewSelectedItems.DragOver += new System.Windows.Forms.DragEventHandler(this.listViewSelectedItems_DragOver);
            // 
            // listViewSuggestedItems
            // 
            this.listViewSuggestedItems.AllowDrop = true;
            this.listViewSuggestedItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewSuggestedItems.FullRowSelect = true;
            this.listViewSuggestedItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewSuggestedItems.HideSelection = false;
            this.listViewSuggestedItems.Location = new System.Drawing.Point(303, 16);
            this.listViewSuggestedItems.Name = "listViewSuggestedItems";
            this.listViewSuggestedItems.ShowItemToolTips = true;
            this.listViewSuggestedItems.Size = new System.Drawing.Size(250, 256);
            this.listViewSuggestedItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewSuggestedItems.TabIndex = 14;
            this.listViewSuggestedItems.UseCompatibleStateImageBehavior = false;
            this.listViewSuggestedItems.View = System.Windows.Forms.View.Details;
            this.listViewSuggestedItems.ItemActivate += new System.EventHandler(this.listViewSuggestedItems_ItemActivate);
            this.listViewSuggestedItems.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewSuggestedItems_ItemDrag);
            this.listViewSuggestedItems.SelectedIndexChanged += new System.EventHandler(this.listViewSuggestedItems_SelectedIndexChanged);
            this.listViewSuggestedItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewSuggestedItems_DragDrop);
            this.listViewSuggestedItems.DragOver += new System.Windows.Forms.DragEventHandler(this.listViewSuggestedItems_DragOver);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 100;
            // 
            // uiButtonSelect
            // 
            this.uiButtonSelect.ImageHorizontalAlignment = (Janus.Windows.EditControls.ImageHorizontalAlignment)1;
            this.uiButtonSelect.ImageIndex = 2;
            this.uiButtonSelect.ImageList = this.imageListgreen;
            this.uiButtonSelect.ImageSize = new System.Drawing.Size(32, 32);
            this.uiButtonSelect.Location = new System.Drawing.Point(256, 70);
            this.uiButtonSelect.Name = "uiButtonSelect";
            this.uiButtonSelect.Size = new System.Drawing.Size(41, 31);
            this.uiButtonSelect.TabIndex = 15;
            this.uiButtonSelect.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.uiButtonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // imageListgreen
            // 
            this.imageListgreen.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListgreen.ImageStream")));
            this.imageListgreen.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListgreen.Images.SetKeyName(0, "up_green.ico");
            this.imageListgreen.Images.SetKeyName(1, "down_green.ico");
            this.imageListgreen.Images.SetKeyName(2, "left_green.ico");
            this.imageListgreen.Images.SetKeyName(3, "right_green.ico");
            // 
            // uiButtonDeSelect
            // 
            this.uiButtonDeSelect.ImageHorizontalAlignment = (Janus.Windows.EditControls.ImageHorizontalAlignment)1;
            this.uiButtonDeSelect.ImageIndex = 3;
            this.uiButtonDeSelect.ImageList = this.imageListgreen;
            this.uiButtonDeSelect.ImageSize = new System.Drawing.Size(32, 32);
            this.uiButtonDeSelect.Location = new System.Drawing.Point(256, 107);
            this.uiButtonDeSelect.Name = "uiButtonDeSelect";
            this.uiButtonDeSelect.Size = new System.Drawing.Size(41, 31);
            this.uiButtonDeSelect.TabIndex = 16;
            this.uiButtonDeSelect.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.uiButtonDeSelect.Click += new System.EventHandler(this.buttonDeselect_Click);
            // 
            // uiButtonMoveUp
            // 
            this.uiButtonMoveUp.ImageHorizontalAlignment = (Janus.Windows.EditControls.ImageHorizontalAlignment)1;
            this.uiButtonMoveUp.ImageIndex = 0;
            this.uiButtonMoveUp.ImageList = this.imageListgreen;
            this.uiButtonMoveUp.ImageSize = new System.Drawing.Size(32, 32);
            this.uiButtonMoveUp.Location = new System.Drawing.Point(256, 144);
            this.uiButtonMoveUp.Name = "uiButtonMoveUp";
            this.uiButtonMoveUp.Size = new System.Drawing.Size(41, 31);
            this.uiButtonMoveUp.TabIndex = 17;
            this.uiButtonMoveUp.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.uiButtonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // uiButtonMoveDown
            // 
            this.uiButtonMoveDown.ImageHorizontalAlignment = (Janus.Windows.EditControls.ImageHorizontalAlignment)1;
            this.uiButtonMoveDown.ImageIndex = 1;
            this.uiButtonMoveDown.ImageList = this.imageListgreen;
            this.uiButtonMoveDown.ImageSize = new System.Drawing.Size(32, 32);
            this.uiButtonMoveDown.Location = new System.Drawing.Point(256, 181);
            this.uiButtonMoveDown.Name = "uiButtonMoveDown";
            this.uiButtonMoveDown.Size = new System.Drawing.Size(41, 31);
            this.uiButtonMoveDown.TabIndex = 18;
            this.uiButtonMoveDown.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.uiButtonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // imageListblue
            // 
            this.imageListblue.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListblue.ImageStream")));
            this.imageListblue.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListblue.Images.SetKeyName(0, "up.ico");
            this.imageListblue.Images.SetKeyName(1, "down.ico");
            this.imageListblue.Images.SetKeyName(2, "left.ico");
            this.imageListblue.Images.SetKeyName(3, "right.ico");
            // 
            // GIPickList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.uiButtonMoveDown);
            this.Controls.Add(this.uiButtonMoveUp);
            this.Controls.Add(this.uiButtonDeSelect);
            this.Controls.Add(this.uiButtonSelect);
            this.Controls.Add(this.listViewSuggestedItems);
            this.Controls.Add(this.listViewSelectedItems);
            this.Controls.Add(this.labelSuggested);
            this.Controls.Add(this.labelSelected);
            this.Name = "GIPickList";
            this.Size = new System.Drawing.Size(553, 272);
            this.Resize += new System.EventHandler(this.PickList_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Fields

        /// <summary>
        /// Passed unchanged to the row-text formatter; null until set.
        /// </summary>
        private string _displayMember;
        /// <summary>
        /// Read on each bind, click, drag start, drag over and drop.
        /// </summary>
        private PickListSelectionMode _selectionMode;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelSelected;
        private System.Windows.Forms.Label labelSuggested;
        private System.Windows.Forms.ListView listViewSelectedItems;
        private System.Windows.Forms.ListView listViewSuggestedItems;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private Janus.Windows.EditControls.UIButton uiButtonSelect;
        private Janus.Windows.EditControls.UIButton uiButtonDeSelect;
        private Janus.Windows.EditControls.UIButton uiButtonMoveUp;
        private Janus.Windows.EditControls.UIButton uiButtonMoveDown;
        private System.Windows.Forms.ImageList imageListblue;
        private System.Windows.Forms.ImageList imageListgreen;
        /// <summary>
        /// Backing store for SelectedItems; it is refreshed from the list view rows only when
        /// SelectedItems is read or set.
        /// </summary>
        private ArrayList _selectedItems = new ArrayList();
        /// <summary>
        /// Source of the candidate rows; user moves change only the list view, never this list.
        /// </summary>
        private ArrayList _suggestedItems = new ArrayList();

        #endregion Fields
    }

    /// <summary>
    /// Signature of ItemsSelected and ItemsDeselected, whose arguments carry the objects that were
    /// moved.
    /// </summary>
    public delegate void ItemsEventHandler(object sender, ItemsEventArgs e);

    /// <summary>
    /// Signature of ItemActivated, whose arguments carry the single object that was activated.
    /// </summary>
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);
}
