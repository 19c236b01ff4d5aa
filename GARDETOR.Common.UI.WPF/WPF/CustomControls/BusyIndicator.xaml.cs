using System.Windows.Controls;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    /// <summary>
    /// Interaction logic for BusyIndicator.xaml
    /// </summary>
    public partial class BusyIndicator : UserControl
    {
        /// <summary>
        /// Busy indicator whose layout comes only from its XAML canvas.
        /// </summary>
        public BusyIndicator()
        {
            InitializeComponent();
        }
    }
}
