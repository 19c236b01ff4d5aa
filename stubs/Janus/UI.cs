// Stand-in for the Janus.Windows.UI namespace (shared enums of the Janus WinForms controls).
namespace Janus.Windows.UI
{
    /// <summary>Look of a Janus control.</summary>
    public enum VisualStyle { Standard, Office2007 }

    /// <summary>A boolean that can take its value from the parent.</summary>
    public enum InheritableBoolean { Default, True, False }
}
