using System.Windows.Forms;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Base of the host application's legacy screens, shown as forms of the main frame (IMainFrame.ShowLegacyForm,
    /// ShowDialogLegacyForm) where the newer screens are BravavelUserControls.
    /// </summary>
    public class MdiForm : Form
    {
    }
}
