/*
 * Holds the main assembly and reflection manager, with an event giving the new and previous
 * assemblies on change.
 */
using System.Reflection;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentReflection
    {
        event OnApplicationMainAssemblyChanged ApplicationMainAssemblyChanged;
        Assembly ApplicationMainAssembly { get; set; }
        IReflectionManager ReflectionManager { get; set; }
    }
}
