/*
 * Attached properties that give a ComboBoxItem a DisplayText string. When DisplayMemberPath is
 * set, DisplayText is filled with the item's content if that content is a string, or else by a
 * binding on the given path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GARDETOR.Common.UI.WPF.Behavior
{
    public class DisplayTextBehavior
    {
        /// <summary>
        /// Default path is "Content". The change callback runs only when the value actually
        /// changes, so leaving the default in place never fills DisplayText.
        /// </summary>
        public static DependencyProperty DisplayMemberPathProperty = DependencyProperty.RegisterAttached("DisplayMemberPath", typeof(string), typeof(DisplayTextBehavior), new FrameworkPropertyMetadata("Content", DisplayMemberPathChanged));

        public static DependencyProperty DisplayTextProperty = DependencyProperty.RegisterAttached("DisplayText", typeof(string), typeof(DisplayTextBehavior), new FrameworkPropertyMetadata(""));

        public static string GetDisplayMemberPath(DependencyObject obj)
        {
            return (string)obj.GetValue(DisplayMemberPathProperty);
        }

        public static void SetDisplayMemberPath(DependencyObject obj, string value)
        {
            obj.SetValue(DisplayMemberPathProperty, value);
        }

        public static string GetDisplayText(DependencyObject obj)
        {
            return (string)obj.GetValue(DisplayTextProperty);
        }

        public static void SetDisplayText(DependencyObject obj, string value)
        {
            obj.SetValue(DisplayTextProperty, value);
        }

        private static void DisplayMemberPathChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ComboBoxItem comboBoxItem = sender as ComboBoxItem;
            if (comboBoxItem != null)
            {
                string stringContent = comboBoxItem.Content as string;
                if (stringContent != null)
                {
                    // String content is copied as a fixed value, so later changes to Content do
                    // not update DisplayText.
                    comboBoxItem.SetValue(DisplayTextProperty, stringContent);
                }
                else
                {
                    // The binding has no explicit source, so the path is resolved against the
                    // item's DataContext; for example, a path of Name shows DataContext.Name.
                    comboBoxItem.SetBinding(DisplayTextProperty, new Binding(GetDisplayMemberPath(comboBoxItem)));
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }
    }
}
