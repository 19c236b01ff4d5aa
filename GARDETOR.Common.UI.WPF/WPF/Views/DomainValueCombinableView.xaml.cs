/*
 * Code-behind for a user control whose content is defined in its XAML and built by
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace GARDETOR.Common.UI.WPF.Views
{
    /// <summary>
    /// Interaktionslogik für DomainValueCombinableView.xaml
    /// </summary>
    public partial class DomainValueCombinableView : UserControl
    {
        public DomainValueCombinableView()
        {
            this.InitializeComponent();
        }
    }
}
