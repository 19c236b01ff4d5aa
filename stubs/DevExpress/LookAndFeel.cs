// Stand-in for DevExpress.LookAndFeel (DevExpress' look and feel): the style a control is painted in; ActiveLookAndFeel is
// the settings in force (the control's own, or the application's default when UseDefaultLookAndFeel is set).
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Skin }

    /// <summary>Look and feel settings of a control.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel { Style = LookAndFeelStyle.Skin };

        public UserLookAndFeel()
        {
            UseDefaultLookAndFeel = true;
        }

        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }

        /// <summary>The settings in force: the application's when UseDefaultLookAndFeel is set, else these.</summary>
        public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != _default ? _default : this; } }
    }
}
