/*
 * Bridges the application's own command type and WPF's ICommand in bindings, with the global
 * CommandFactory doing the work in both directions. Convert requires an ICommand target and
 * ConvertBack requires the core command type; any other target throws InvalidOperationException. A
 * value of the wrong type yields null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Input;

using static GARDETOR.Global.Core;



namespace GARDETOR.Common.UI.Conversion
{
   public class CommandConverter : IValueConverter
   {
      public object Convert(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         if (!targetType.Equals(typeof(ICommand)))
            throw new InvalidOperationException("The target must be a System.Windows.Input.ICommand.");
         if (!(value is Core.TaskManagement.ICommand commandUI))
            return default(ICommand);

         return Global.Core.TaskManagement.CommandFactory.ConvertToCommandWindows(commandUI);
      }

      public object ConvertBack(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         if (!targetType.Equals(typeof(Core.TaskManagement.ICommand)))
            throw new InvalidOperationException("The target must be a Core.TaskManagement.ICommand.");
         if (!(value is ICommand command))
            return default(ICommand);

         // The converted command is tied to the default basic frame from Global.Core, not to any
         // caller's frame.
         return Global.Core.TaskManagement.CommandFactory.ConvertToCommand(BasicFrameDefault, command);
      }
   }
}
