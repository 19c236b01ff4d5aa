/*
 * Wraps a lookup editor with an eraser picture docked to its right; clicking that picture sets the
 * editor's value to null. The key handler also clears the value on Delete or Backspace while
 * _BlockReset is false. BlockLookupReset and UnblockBlockLookupReset toggle that flag and the
 * picture's visibility together. The remaining methods set up columns, tooltips and a default
 * selection, or look up a row in the data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GARDETOR.Common.UI.Properties;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace GARDETOR.Common.UI.V3
{
    public partial class BravavelLookUpEditClearable : BravavelUserControl
    {
        /// <summary>
        /// Only the key handler checks this flag; the eraser is hidden rather than disabled while
        /// it is set.
        /// </summary>
        private bool _BlockReset = false;
        public BravavelLookUpEditClearable()
        {
        }

        public BravavelLookUpEditClearable(IContainer container) : base(container)
        {
        }

        protected override void Initialize()
        {
            // Must run first: it creates pictureEditClearLookUpEdit, which the tooltip setup below
            // dereferences.
            InitializeComponent();
            base.Initialize();
            ConfigureClearingPictureEditsTooltip();
        }

        private string _BaseClearLookupMessage = "Effacer le contenu";
        private void ConfigureClearingPictureEditsTooltip()
        {
            pictureEditClearLookUpEdit.ToolTip = _BaseClearLookupMessage;
            pictureEditClearLookUpEdit.SvgImage = Properties.Resources.eraser;
            pictureEditClearLookUpEdit.SvgImageSize = new Size(16, 16);
        }

        protected virtual void BravavelLookUpEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_BlockReset)
            {
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                {
                    // Clears the selection; with Configure's empty NullText the box then shows
                    // blank.
                    lookUpEditClearable.EditValue = null;
                }
            }
        }

        public void BlockLookupReset()
        {
            pictureEditClearLookUpEdit.Visible = false;
            _BlockReset = true;
        }

        public void UnblockBlockLookupReset()
        {
            pictureEditClearLookUpEdit.Visible = true;
            _BlockReset = false;
        }

        /// <summary>
        /// Each call adds another column, so calling it twice shows two columns; pFieldName is both
        /// the shown column and the DisplayMember used for autocomplete.
        /// </summary>
        public void Configure(string pCaption, string pFieldName, string pValueMember, DefaultBoolean pLigneVide = DefaultBoolean.Default)
        {
            lookUpEditClearable.Properties.Columns.Add(new LookUpColumnInfo { Caption = pCaption, FieldName = pFieldName });
            lookUpEditClearable.Properties.NullText = "";
            lookUpEditClearable.Properties.ValueMember = pValueMember;
            lookUpEditClearable.Properties.DisplayMember = pFieldName;
            lookUpEditClearable.Properties.SearchMode = SearchMode.AutoComplete;
            lookUpEditClearable.Properties.AllowNullInput = pLigneVide;
        }

        public void AddSuperToolTip(string text)
        {
            // Replaces any earlier SuperTip instead of adding to it.
            lookUpEditClearable.SuperTip = new SuperToolTip { AllowHtmlText = DefaultBoolean.True };
            lookUpEditClearable.SuperTip.Items.Add(new ToolTipTitleItem { Text = text });
        }

        public void RemoveSuperToolTip()
        {
            lookUpEditClearable.SuperTip = null;
        }

        /// <summary>
        /// Appends the given columns but, unlike Configure, leaves ValueMember and DisplayMember
        /// unchanged.
        /// </summary>
        public void Configuration(IEnumerable<LookUpColumnInfo> pColumns, string pNullText)
        {
            lookUpEditClearable.Properties.SearchMode = SearchMode.AutoComplete;
            pColumns.ToList().ForEach(c =>
            {
                lookUpEditClearable.Properties.Columns.Add(c);
            });
            lookUpEditClearable.Properties.NullText = pNullText;
        }

        public void SetDefaultItemIfUnique()
        {
            if (lookUpEditClearable.Properties.DataSource != null)
            {
                var dataSource = lookUpEditClearable.Properties.DataSource as System.Collections.IEnumerable;
                // The count enumerates the whole source: with exactly one row it is selected,
                // while zero or three rows leave the selection as it was.
                if (dataSource != null && dataSource.Cast<object>().Count() == 1)
                {
                    lookUpEditClearable.ItemIndex = 0;
                }
            }
        }

        public void SetDefaultItemOnFirst()
        {
            if (lookUpEditClearable.Properties.DataSource != null)
            {
                // Selects the first row whenever a data source is set, whatever its size or type.
                lookUpEditClearable.ItemIndex = 0;
            }
        }

        public T GetValue<T>(Func<T, bool> predicate) where T : class
        {
            var dataSource = lookUpEditClearable.Properties.DataSource as System.Collections.IEnumerable;
            if (dataSource != null)
            {
                // OfType skips rows not of type T, so a list of mixed objects yields only the T
                // rows to the predicate; no match gives null.
                var transformedDataSource = from _items in dataSource.OfType<T>() select _items;
                if (transformedDataSource == null) return null;
                return transformedDataSource.FirstOrDefault(predicate);
            }
            return null;
        }

        /// <summary>
        /// Bound to both Click and DoubleClick in InitializeComponent.
        /// </summary>
        private void pictureEditClearLookUpEdit_Click(object sender, EventArgs e)
        {
            lookUpEditClearable.EditValue = null;
        }
    }
}
