// Stand-in for Janus.Windows.CalendarCombo: the date combo (a text box with a drop-down calendar) is a WinForms
// DateTimePicker.
using System.Windows.Forms;

namespace Janus.Windows.CalendarCombo
{
    /// <summary>Janus date combo: a WinForms DateTimePicker.</summary>
    public class CalendarCombo : DateTimePicker
    {
    }
}
