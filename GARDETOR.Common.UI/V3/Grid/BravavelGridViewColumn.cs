/*
 * Describes one grid column: caption, field name, unbound type, read-only, visibility, width and
 * format string. Each constructor first chains to the default one, so a column is visible with a
 * width of 50 unless it is given other values.
 */
using System;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace GARDETOR.Common.UI.V3.Grid
{
    public class BravavelGridViewColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public UnboundColumnType BoundType { get; set; }
        public bool ReadOnly { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        public String StringFormat { get; set; }

        public BravavelGridViewColumn()
        {
            Visible = true;
            Width = 50;
        }


        /// <summary>
        /// The chained this() leaves Visible true and Width 50.
        /// </summary>
        public BravavelGridViewColumn(string pCaption, string pFieldname, UnboundColumnType pBoundType, bool pReadOnly):this()
        {
            Caption = pCaption;
            BoundType = pBoundType;
            FieldName = pFieldname;
            ReadOnly = pReadOnly;
        }

        /// <summary>
        /// Colonne définissable avec caption, fieldname, type, visible, readonly, width
        /// </summary>
        public BravavelGridViewColumn(string dataMember, string pFieldname, UnboundColumnType pBoundType,
            bool pVisible,
            bool pReadOnly, int pWith):this()
        {
            // The value passed as dataMember becomes the Caption.
            Caption = dataMember;
            BoundType = pBoundType;
            FieldName = pFieldname;
            ReadOnly = pReadOnly;
            Visible = pVisible;
            Width = pWith;
        }
    }
}
