/*
 * Button view model bound to a core command. Its enabled state follows the command's validity
 * observable. Clicking the button and executing the command elsewhere both end in one Executed
 * event, with no loop. A click sets _internalCommandExecute before Command.Execute, so the
 * Executed event that comes back is swallowed. An outside execution sets _externalCommandExecute
 * and runs Execute on a new thread, so the button's Executed event fires without running the
 * command a second time.
 */
using System;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;



namespace GARDETOR.Common.UI.ViewModels
{
   public class AButtonCommandProviderViewModel : AButtonViewModel, ICommandProviderViewModel
   {
      // Constructors - Public
      public AButtonCommandProviderViewModel(
         IBasicFrame basicFrame,
         ICommand command)
         : base(basicFrame)
      {
         Command = command;
         Command.Executed += Command_Executed;

         if (command.ValidityObservable is { })
         {
            command.ValidityObservable.IsValidChanged += ValidityObservable_IsValidChanged;
            // One direct call makes IsEnabled match the current validity at once, without waiting
            // for the first change.
            ValidityObservable_IsValidChanged(command.ValidityObservable, command.ValidityObservable.IsValid);
         }
      }

      public ICommand Command { get; }

      private void ValidityObservable_IsValidChanged(Core.Data.Validation.IValidityObservable sender, bool isValid)
      {
         IsEnabled = isValid;
      }

      private void Command_Executed(Core.TaskManagement.ICommand sender, EventArgs e)
      {
         if (_internalCommandExecute)
         {
            _internalCommandExecute = false;
            return;
         }

         _externalCommandExecute = true;

         // Execute runs on a separate thread from the global ThreadFactory, not inside the
         // command's event.
         Global.Core.TaskManagement.ThreadFactory.Create(Execute).Start();
      }

      private bool _externalCommandExecute = false;

      protected override void ExecuteInternal(
         AButtonViewModel.ExecuteInternalEventArgs e)
      {
         if (_externalCommandExecute)
         {
            _externalCommandExecute = false;
            return;
         }

         if ((Command.ValidityObservable is null) || Command.ValidityObservable.IsValid)
         {
            _internalCommandExecute = true;
            Command.Execute();
         }
         else
         {
            // Cancel keeps Execute from raising Executed when the command is invalid.
            e.Cancel = true;
         }
      }

      private bool _internalCommandExecute = false;
   }
}
