using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace GARDETOR.Common.UI.WPF.Behavior {
    /// <summary>
    /// Behavior for displaying text
    /// </summary>
    public class DisplayTextBehavior {
        /// <summary>
        /// Dependency Property of display path
        /// </summary>
        /// <remarks>
        /// Adding behavior to a ComboBoxItem.<br />
        /// DisplayMemberPath: the property to be displayed
        /// </remarks>
        public static DependencyProperty DisplayMemberPathProperty =
            DependencyProperty.RegisterAttached("DisplayMemberPath", typeof (string), typeof (DisplayTextBehavior), new FrameworkPropertyMetadata("", DisplayMemberPathChanged));
        /// <summary>
        /// Getter for display member path
        /// </summary>
        /// <param name="obj">Dependency object</param>
        /// <returns>The display member path chain</returns>
        public static string GetDisplayMemberPath(DependencyObject obj) {
            return (string)obj.GetValue(DisplayMemberPathProperty);
        }
        /// <summary>
        /// Setter for display member path
        /// </summary>
        /// <param name="obj">Dependency object</param>
        /// <param name="value">The display member path chain</param>
        public static void SetDisplayMemberPath(DependencyObject obj, string value) {
            obj.SetValue(DisplayMemberPathProperty, value);
        }
        /// <summary>
        /// Runs on every change of DisplayMemberPath, replacing any earlier DisplayText binding on
        /// the item.
        /// </summary>
        private static void DisplayMemberPathChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // The as-cast yields null when the property is set on anything but a ComboBoxItem, and
            // the next line then dereferences it.
            ComboBoxItem item = sender as ComboBoxItem;
            string displayMemberPath = GetDisplayMemberPath(item);
            // The path is relative to the item's DataContext, so DisplayText follows the chosen
            // property of the bound entry; an empty path binds to the DataContext itself.
            item.SetBinding(DisplayTextProperty, new Binding(displayMemberPath));
        }

        /// <summary>
        /// Dependency Property for display text
        /// </summary>
        public static DependencyProperty DisplayTextProperty =
          DependencyProperty.RegisterAttached("DisplayText", typeof(string), typeof(DisplayTextBehavior), new FrameworkPropertyMetadata(""));
        /// <summary>
        /// Getter for display text
        /// </summary>
        /// <param name="obj">Dependency object</param>
        /// <returns>Display text</returns>
        public static string GetDisplayText(DependencyObject obj) {
            return (string)obj.GetValue(DisplayTextProperty);
        }
        /// <summary>
        /// Setter for display text
        /// </summary>
        /// <param name="obj">Dependency object</param>
        /// <param name="value">Display text</param>
        public static void SetDisplayText(DependencyObject obj, string value) {
            obj.SetValue(DisplayTextProperty, value);
        }
    }
}
