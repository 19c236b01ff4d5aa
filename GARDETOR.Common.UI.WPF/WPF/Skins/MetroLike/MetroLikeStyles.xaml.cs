using System.Windows;
using System.Windows.Controls;

namespace GARDETOR.Common.UI.WPF.Skins.MetroLike
{
    /// <summary>
    /// Interaction logic for MetroLikeStyles.xaml
    /// </summary>
    public partial class MetroLikeStyles : ResourceDictionary
    {
        /// <summary>
        /// Resources come entirely from the XAML. The constructor adds no setup of its own.
        /// </summary>
        public MetroLikeStyles()
        {
        }
    }
}
