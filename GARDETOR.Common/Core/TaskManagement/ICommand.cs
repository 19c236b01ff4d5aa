/*
 * Executable command with a validity observable and Executing and Executed events; it is the
 * program's own ICommand, distinct from System.Windows.Input.ICommand, since a type declared in
 * this namespace takes precedence over the imported one.
 */
using System.Windows.Input;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ICommand : IBasic
    {
        IValidityObservable ValidityObservable { get; }

        //---------------------------------------

        void Execute();

        event CommandExecuting Executing;
        event CommandExecuted Executed;        
    }
}
