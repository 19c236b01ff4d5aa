/*
 * A command whose own work step is empty; its behaviour comes from the base class and the validity
 * observable passed in.
 */
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Core.TaskManagement
{
    internal class Command : ACommand
    {
        public Command(GARDETOR.Common.Core.IBasicFrame basicFrame, GARDETOR.Common.Core.Data.Validation.IValidityObservable validityObservable) : base(basicFrame)
        {
            this.ValidityObservable = validityObservable;
        }

        protected override void ExecuteDoWork()
        {
        }
    }
}
