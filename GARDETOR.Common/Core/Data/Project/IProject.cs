/*
 * A named project with a configuration and a validity flag.
 */
namespace GARDETOR.Common.Core.Data.Project {
    public interface IProject {
		IProjectConfiguration Configuration { get; }
		bool IsValid { get; }
        string Name { get; }
	}	
}
