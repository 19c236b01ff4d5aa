// Stand-in for Janus.Windows.FilterEditor: the filter editor is a WinForms UserControl.
using System.Windows.Forms;

namespace Janus.Windows.FilterEditor
{
    /// <summary>Janus filter editor: a WinForms UserControl with its built-in texts.</summary>
    public class FilterEditor : UserControl
    {
        /// <summary>The texts of the editor (captions, operators) in Janus' serialized form.</summary>
        public string BuiltInTextsData { get; set; }
    }
}
