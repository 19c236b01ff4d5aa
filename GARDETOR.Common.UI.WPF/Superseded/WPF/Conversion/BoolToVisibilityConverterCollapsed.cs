namespace GARDETOR.Common.UI.WPF.Conversion {
    /// <summary>
    /// Converter to convert a Boolean to a Visibility, to set the visibility of an UI element.<br />
    /// Behaves as BoolToVisibilityConverter, except that the value of Visibility.Hidden is substituted by Visibility.Collapsed
    /// </summary>
    public class BoolToVisibilityConverterCollapsed : BoolToVisibilityConverter {
        /// <summary>
        /// Constructor
        /// </summary>
        public BoolToVisibilityConverterCollapsed() : base(true) { }
    }
}
