/*
 * Converts commands in both directions between this ICommand and System.Windows.Input.ICommand,
 * and creates a command from a basic frame and a validity observable.
 */
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ICommandFactory
    {
        ICommand ConvertToCommand(IBasicFrame basicFrame, System.Windows.Input.ICommand commandWindows);
        System.Windows.Input.ICommand ConvertToCommandWindows(ICommand command);
        ICommand Create(IBasicFrame basicFrame, IValidityObservable validityObservable);
    }
}
