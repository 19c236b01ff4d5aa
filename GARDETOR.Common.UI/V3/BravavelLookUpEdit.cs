/*
 * Extends the DevExpress lookup editor with helpers that set up its columns, search mode and empty
 * text, pick a default row from the bound data source, find source items by predicate, and attach
 * or remove a one-line tooltip. The default-row helpers and GetValue read Properties.DataSource
 * when they are called, so they only act once a source is bound. Pressing Delete or Backspace
 * clears the value, but that handler is attached only when the control is built through the
 * container constructor.
 */
namespace GARDETOR.Common.UI.V3
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using System.Collections.Generic;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.Utils;
    using System.Collections;
    using System.Linq;
    using DevExpress.XtraEditors.Repository;

    public class BravavelLookUpEdit : LookUpEdit
    {
        private System.ComponentModel.IContainer components;

        public BravavelLookUpEdit()
        {
            this.InitializeComponent();
        }

        public BravavelLookUpEdit(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            this.InitializeComponent();
            // Removing the handler before adding it keeps exactly one KeyDown subscription for it.
            this.KeyDown -= this.BravavelLookUpEdit_KeyDown;
            this.KeyDown += this.BravavelLookUpEdit_KeyDown;
        }

        /// <summary>
        /// Sets EditValue to null on Delete or Backspace and leaves other keys to the base editor;
        /// it is virtual so a derived editor can change which keys clear the value.
        /// </summary>
        protected virtual void BravavelLookUpEdit_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                this.EditValue = null;
            }
        }


        /// <summary>
        /// Appends one column whose field is also the display member, so the edit box shows
        /// pFieldName while the stored value comes from pValueMember; each call adds another column
        /// and none are removed.
        /// </summary>
        public void Configure(string pCaption, String pFieldName, String pValueMember, DevExpress.Utils.DefaultBoolean pLigneVide = DefaultBoolean.Default)
        {
            this.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo
            {
                Caption = pCaption,
                FieldName = pFieldName,
            });
            this.Properties.NullText = "";
            this.Properties.ValueMember = pValueMember;
            this.Properties.DisplayMember = pFieldName;
            this.Properties.SearchMode = SearchMode.AutoComplete;
            this.Properties.AllowNullInput = pLigneVide;
        }

        public void AddSuperToolTip(string text)
        {
            this.SuperTip = new DevExpress.Utils.SuperToolTip()
            {
                AllowHtmlText = DevExpress.Utils.DefaultBoolean.True,
            };
            this.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = text });
        }

        public void RemoveSuperToolTip()
        {
            this.SuperTip = null;
        }

        /// <summary>
        /// Unlike Configure, this adds the caller's columns as given and sets no ValueMember or
        /// DisplayMember.
        /// </summary>
        public void Configuration(IEnumerable<LookUpColumnInfo> pColumns, string pNullText)
        {
            Properties.SearchMode = SearchMode.AutoComplete;
            pColumns.ToList().ForEach(c => Properties.Columns.Add(c));
            Properties.NullText = pNullText;
        }

        /// <summary>
        /// Enumerates the whole source to count it: exactly one row selects index 0, while zero or
        /// several rows, or a source that is not IEnumerable, leave the selection unchanged.
        /// </summary>
        public void SetDefaultItemIfUnique()
        {
            if (Properties.DataSource != null)
            {
                IEnumerable enumerable = Properties.DataSource as IEnumerable;
                if (enumerable != null && enumerable.Cast<object>().Count() == 1)
                {
                    ItemIndex = 0;
                }
            }
        }

        /// <summary>
        /// Selects the first row whenever any source is bound, whatever its type or row count.
        /// </summary>
        public void SetDefaultItemOnFirst()
        {
            if (Properties.DataSource != null)
            {
                ItemIndex = 0;
            }
        }

        /// <summary>
        /// Keeps only source items of type T, since OfType drops nulls and other types, and returns
        /// the first that satisfies predicate; the result is null when none match or the source is
        /// not enumerable.
        /// </summary>
        public T GetValue<T>(Func<T,Boolean> predicate) where T : class
        {
            IEnumerable enumerable = Properties.DataSource as IEnumerable;
            if (enumerable != null)
            {
                var items = enumerable.OfType<T>();
                if (items == null)
                {
                    return null;
                }
                return items.FirstOrDefault(predicate);
            }
            return null;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
