/*
 * Project configuration that exposes only a serialization identifier string.
 */
namespace GARDETOR.Common.Core.Data.Project {
    public interface IProjectConfiguration {
		string SerializationIdentifier { get; }
	}
}
