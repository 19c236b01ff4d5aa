/*
 * Handler for main assembly changes, receiving the environment and the new and previous
 * assemblies.
 */
using GARDETOR.Common.Core;
using System.Reflection;

namespace GARDETOR.Common.Core
{
    public delegate void OnApplicationMainAssemblyChanged(IEnvironmentReflection sender, Assembly newAssembly, Assembly previousAssembly);
}
