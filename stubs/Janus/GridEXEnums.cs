// Stand-in for the enums of Janus.Windows.GridEX (Janus GridEX grid).
namespace Janus.Windows.GridEX
{
    public enum TextAlignment { Empty, Near, Center, Far }

    public enum InheritableBoolean { Default, True, False }

    public enum View { TableView, CardView }

    public enum SelectionMode { SingleSelection, MultipleSelection }

    public enum FilterMode { None, Automatic }

    public enum GroupTotals { Default, ExpandedGroup, Always }

    public enum VisualStyle { Standard, Office2003 }

    public enum ButtonAppearance { Regular }

    /// <summary>
    /// Only Record exists here; Janus also has group header, total and other row types.
    /// </summary>
    public enum RowType { Record }

    public enum BoundMode { Unbound, Bound }

    public enum ColumnBoundMode { Unbound, Bound }

    public enum ColumnType { Text, CheckBox }

    public enum EditType { NoEdit, CheckBox, Combo }

    public enum FilterEditType { Default }

    public enum ColumnCompareTarget { Value, RowValue }

    public enum GroupInterval { Default, Values }

    public enum ColumnAutoSizeMode { Default, None }
}
