/*
 * Holds the reflection manager and the application's main assembly for IEnvironmentReflection,
 * both filled lazily on first read, and announces main-assembly changes through
 * ApplicationMainAssemblyChanged with the new and previous value.
 */
using GARDETOR.Common.Core.Reflection;
using System;
using System.Reflection;

namespace GARDETOR.Common.Core
{
    internal class EnvironmentReflection : IEnvironmentReflection
    {
        private IReflectionManager _reflectionManager;
        private Assembly _applicationMainAssembly;

        /// <summary>
        /// The first read falls back to the reflection manager's GARDETOR entry-assembly lookup, so
        /// a manager set beforehand decides the default.
        /// </summary>
        public Assembly ApplicationMainAssembly { get { if (_applicationMainAssembly == null) { ApplicationMainAssembly = ReflectionManager.GetEntryAssemblyGI(); } return _applicationMainAssembly; }
            // Assigning the assembly already held is ignored; any other assignment, including the
            // lazy first fill with old value null, raises the event after the field is updated, so
            // handlers reading the property see the new value.
            set { if (_applicationMainAssembly != null && _applicationMainAssembly.Equals(value)) { return; } Assembly oldAssembly = _applicationMainAssembly; _applicationMainAssembly = value; ApplicationMainAssemblyChanged?.Invoke(this, _applicationMainAssembly, oldAssembly); } }
        public IReflectionManager ReflectionManager { get { if (_reflectionManager == null) { _reflectionManager = new ReflectionManager(); } return _reflectionManager; } set { _reflectionManager = value; } }

        public event OnApplicationMainAssemblyChanged ApplicationMainAssemblyChanged;
    }
}
