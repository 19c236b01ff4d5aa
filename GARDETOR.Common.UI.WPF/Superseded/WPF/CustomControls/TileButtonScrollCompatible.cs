/*
 * Extends the command-bound button with a Headline string property that defaults to empty, and
 * overrides the default style key so this subclass gets its own theme template.
 */
using System.Windows;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    public class TileButtonScrollCompatible : ButtonScrollCompatible
    {
        public static readonly DependencyProperty HeadlineProperty = DependencyProperty.Register("Headline", typeof(string), typeof(TileButtonScrollCompatible), new PropertyMetadata(""));

        static TileButtonScrollCompatible()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TileButtonScrollCompatible), new FrameworkPropertyMetadata(typeof(TileButtonScrollCompatible)));
            // The solution to this problem is overriding DefaultStyleKey dependency property
        }

        public string Headline
        {
            get { return (string)GetValue(HeadlineProperty); }
            set { SetValue(HeadlineProperty, value); }
        }
    }
}
