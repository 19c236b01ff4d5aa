/*
 * A ButtonGI with an added Headline text, empty by default. The static constructor points the
 * default style key at ButtonTile, so the theme style keyed by this type is used instead of the
 * base class style.
 */
using System.Windows;
using System.Windows.Controls;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    public class ButtonTile : ButtonGI
    {
        public static readonly DependencyProperty HeadlineProperty = DependencyProperty.Register("Headline", typeof(string), typeof(ButtonTile), new PropertyMetadata(""));

        static ButtonTile()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonTile), new FrameworkPropertyMetadata(typeof(ButtonTile)));
        }

        public string Headline
        {
            get { return (string)GetValue(HeadlineProperty); }
            set { SetValue(HeadlineProperty, value); }
        }
    }
}
