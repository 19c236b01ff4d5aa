using System.ComponentModel;

namespace GARDETOR.Common.UI.Controls
{
    /// <summary>
    /// The Janus grid of the GARDETOR views (Views/GridView): a GridEX that registers in the
    /// container of its owner, so it is disposed together with it.
    /// </summary>
    public class GIGridEx : Janus.Windows.GridEX.GridEX
    {
        #region Constructors
        public GIGridEx() : base()
        {
        }

        public GIGridEx(IContainer container) : this()
        {
            container.Add(this);
        }
        #endregion

        #region Configuration
        /// <summary>
        /// Gives the grid the look of the GARDETOR grid views: alternating row colours, the Office 2003 style,
        /// regular editor buttons, no group-by box.
        /// </summary>
        public void DefautConfiguration()
        {
            AlternatingColors = true;
            VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            GroupByBoxVisible = false;
        }

        /// <summary>
        /// Adds a column bound to the data member to the root table, after its columns.
        /// </summary>
        public Janus.Windows.GridEX.GridEXColumn AddColumn(string dataMember,
            Janus.Windows.GridEX.ColumnBoundMode boundMode,
            string headerText,
            Janus.Windows.GridEX.ColumnType typeColonne,
            Janus.Windows.GridEX.EditType editType,
            bool visible,
            int width)
        {
            Janus.Windows.GridEX.GridEXColumn column = new Janus.Windows.GridEX.GridEXColumn(dataMember)
            {
                BoundMode = boundMode,
                Caption = headerText,
                ColumnType = typeColonne,
                EditType = editType,
                Visible = visible,
                Width = width,
                Position = RootTable.Columns.Count
            };
            RootTable.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Adds the column the definition describes to the root table, after its columns.
        /// </summary>
        public Janus.Windows.GridEX.GridEXColumn AddColumn(GridExColumnDefinition definition)
        {
            Janus.Windows.GridEX.GridEXColumn column = AddColumn(definition.DataMember, definition.BoundMode, definition.HeaderText,
                definition.TypeColonne, definition.EditType, definition.Visible, definition.Width);
            column.FilterEditType = definition.FilterEditType;
            return column;
        }
        #endregion
    }
}
