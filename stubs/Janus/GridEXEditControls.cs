// Stand-in for Janus.Windows.GridEX.EditControls (the Janus edit box): a WinForms TextBox.
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    /// <summary>Janus edit box: a WinForms TextBox whose TextAlignment is the Janus enum.</summary>
    public class EditBox : TextBox
    {
        /// <summary>Alignment of the text, mapped on TextBox.TextAlign.</summary>
        public Janus.Windows.GridEX.TextAlignment TextAlignment
        {
            get { return TextAlign == HorizontalAlignment.Center ? Janus.Windows.GridEX.TextAlignment.Center : TextAlign == HorizontalAlignment.Right ? Janus.Windows.GridEX.TextAlignment.Far : Janus.Windows.GridEX.TextAlignment.Near; }
            set { TextAlign = value == Janus.Windows.GridEX.TextAlignment.Center ? HorizontalAlignment.Center : value == Janus.Windows.GridEX.TextAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left; }
        }
    }
}
