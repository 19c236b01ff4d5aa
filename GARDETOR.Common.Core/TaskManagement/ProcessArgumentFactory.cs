/*
 * Static entry point for process arguments and argument sets, whose concrete classes are internal.
 * Each method returns a new object: empty, built from a name and value, or copied from an existing
 * one.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
	public static class ProcessArgumentFactory
    {
        public static IProcessArgument Create(string name, object value)
        {
            IProcessArgument processArgument = new ProcessArgument(name, value);

            return processArgument;
        }

        public static IProcessArgument Create(IProcessArgument processArgumentToCopy)
        {
            IProcessArgument processArgument = new ProcessArgument(processArgumentToCopy);

            return processArgument;
        }

        public static IProcessArgumentSet CreateSet()
        {
            return new ProcessArgumentSet();
        }

        public static IProcessArgumentSet CreateSet(IProcessArgumentSet processArgumentSetToCopy)
        {
            IProcessArgumentSet processArgumentSet = new ProcessArgumentSet(processArgumentSetToCopy);

            return processArgumentSet;
        }
    }
}
