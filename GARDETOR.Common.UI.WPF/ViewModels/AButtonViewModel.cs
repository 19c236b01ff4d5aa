/*
 * Base button view model. Execute calls the overridable ExecuteInternal, raises Executed unless
 * Cancel was set, and passes any exception to the frame's exception handler. Activated is a flag
 * that raises a change notification.
 */
using System;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;



namespace GARDETOR.Common.UI.ViewModels
{
   public class AButtonViewModel : ALabelViewModel, IButtonViewModel
   {
      public AButtonViewModel(
         IBasicFrame basicFrame)
         : base(basicFrame)
      { }

      public event ExecutableViewModelExecuted Executed;

      public virtual bool Activated
      {
         get { return _activated; }
         set
         {
            // An unchanged value raises no notification.
            if (_activated== value)
               return;

            _activated = value;

            FirePropertyChanged(nameof(Activated));
         }
      }

      public void Execute()
      {
         try
         {
            var args = new ExecuteInternalEventArgs();
            ExecuteInternal(args);
            if (args.Cancel)
               return;
            Executed?.Invoke(this, EventArgs.Empty);
         }
         catch (Exception ex)
         {
            BasicFrame.EH.HandleException(ex);
         }
      }

      protected virtual void ExecuteInternal(
         ExecuteInternalEventArgs e)
      {
         // Subclasses must override this; if they don't, Execute's catch passes this exception to
         // the handler.
         throw new NotSupportedException();
      }



      protected class ExecuteInternalEventArgs : EventArgs
      {
         public bool Cancel { get; set; }
      }

      private bool _activated;
   }
}
