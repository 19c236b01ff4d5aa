// Stand-in for the enums of Janus.Windows.GridEX (Janus GridEX grid).
namespace Janus.Windows.GridEX
{
    public enum TextAlignment { Empty, Near, Center, Far }

    public enum InheritableBoolean { Default, True, False }

    public enum View { TableView, CardView, SingleCard }

    public enum SelectionMode { SingleSelection, MultipleSelection, MultipleSelectionSameTable }

    public enum FilterMode { None, Automatic, Manual }

    public enum GroupTotals { Default, Never, ExpandedGroup, Always }

    public enum VisualStyle { Standard, Office2003, Office2007, VS2005 }

    public enum ButtonAppearance { Regular, Flat, Popup }

    public enum RowType { Record, GroupHeader, GroupFooter, TotalRow, NewRecord, FilterRow }

    public enum BoundMode { Unbound, Bound }

    public enum ColumnBoundMode { Unbound, Bound, UnboundFetch }

    public enum ColumnType { Text, CheckBox, Image, Link, ImageAndText }

    public enum EditType { NoEdit, TextBox, CheckBox, Combo, DropDownList, CalendarCombo, MultiColumnDropDown }

    public enum FilterEditType { Default, NoEdit, TextBox, CheckBox, Combo, DropDownList, CalendarCombo }

    public enum ColumnCompareTarget { Value, Text, RowValue }

    public enum GroupInterval { Default, Value, Values, Text, Date, Month, Year }

    public enum AggregateFunction { None, Count, Sum, Average, Min, Max }

    public enum ColumnAutoSizeMode { Default, None }
}
