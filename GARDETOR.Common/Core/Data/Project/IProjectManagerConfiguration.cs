/*
 * Manager-level configuration holding the default configuration for projects.
 */
namespace GARDETOR.Common.Core.Data.Project {
    public interface IProjectManagerConfiguration {
		IProjectConfiguration ProjectConfigurationDefault { get; }
	}
}
