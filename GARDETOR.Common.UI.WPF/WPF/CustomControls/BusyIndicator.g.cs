using System.Windows;
using System.Windows.Controls;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    /// <summary>
    /// BusyIndicator: written as the markup compiler would generate it, loading BusyIndicator.xaml from this assembly.
    /// </summary>
    public partial class BusyIndicator
    {
        internal Canvas Canvas1;

        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            XamlComponentLoader.LoadComponent(this, typeof(BusyIndicator));
            this.Canvas1 = (Canvas)LogicalTreeHelper.FindLogicalNode(this, "Canvas1");
        }
    }
}
