/*
 * Converts between the project's command interface and the WPF one, and creates plain commands
 * bound to a validity observable.
 */
using GARDETOR.Common.Core.Data.Validation;
using System.Windows.Input;
using ICommandWindows = System.Windows.Input.ICommand;

namespace GARDETOR.Common.Core.TaskManagement
{
    public class CommandFactory : ICommandFactory
    {
        public ICommand ConvertToCommand(GARDETOR.Common.Core.IBasicFrame basicFrame, ICommandWindows commandWindows)
        {
            // An object that already implements the project interface, such as a CommandWrapper,
            // is returned as is and basicFrame goes unused; only other commands are wrapped, so
            // converting back and forth does not stack wrappers.
            ICommand returnValue = commandWindows as ICommand;

            if (returnValue == null)
            {
                CommandWindowsWrapper returnValueTemp = new CommandWindowsWrapper(basicFrame, commandWindows);
                returnValue = returnValueTemp;
            }

            return returnValue;
        }

        public ICommandWindows ConvertToCommandWindows(ICommand command)
        {
            ICommandWindows returnValue = command as ICommandWindows;

            if (returnValue == null)
            {
                returnValue = new CommandWrapper(command);
            }

            return returnValue;
        }

        public ICommand Create(GARDETOR.Common.Core.IBasicFrame basicFrame, GARDETOR.Common.Core.Data.Validation.IValidityObservable validityObservable)
        {
            ICommand command = new Command(basicFrame, validityObservable);

            return command;
        }
    }
}
