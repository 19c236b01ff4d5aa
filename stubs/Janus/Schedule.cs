// Stand-in for Janus.Windows.Schedule: the schedule is a WinForms UserControl.
using System.Windows.Forms;

namespace Janus.Windows.Schedule
{
    /// <summary>Janus schedule (calendar) control: a WinForms UserControl.</summary>
    public class Schedule : UserControl
    {
    }
}
