/*
 * A named value passed to a process, built on the generic property class, with a constructor that
 * copies another argument.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    internal class ProcessArgument : GARDETOR.Common.Core.Data.Property, IProcessArgument
    {
        public ProcessArgument(string name, object value)
            : base(name, value)
        {
        }

        public ProcessArgument(IProcessArgument processArgumentToCopy)
            : base(processArgumentToCopy)
        {
        }
    }
}
