namespace GARDETOR.Common.UI.WPF.Skins.MetroLike
{
    using System.Windows;
    using System.Windows.Controls;


    public partial class MetroLikeStyles : ResourceDictionary
    {
    }
}
