/*
 * Each method passes straight to System.Environment with a fixed EnvironmentVariableTarget, and
 * nothing is cached. Every read therefore sees the current value in that scope, and every write
 * takes effect at once.
 */
using System;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Reads and writes environment variables of the machine, the user and this process.
    /// </summary>
    internal class EnvironmentEnvironmentVariables : IEnvironmentEnvironmentVariables
    {
        public string GetEnvironmentVariableMachine(string varName) { return Environment.GetEnvironmentVariable(varName, EnvironmentVariableTarget.Machine); }
        public string GetEnvironmentVariableProcess(string varName) { return Environment.GetEnvironmentVariable(varName, EnvironmentVariableTarget.Process); }
        public string GetEnvironmentVariableUser(string varName) { return Environment.GetEnvironmentVariable(varName, EnvironmentVariableTarget.User); }
        /// <summary>
        /// A null or empty value deletes the variable rather than storing an empty string. The same
        /// holds for the process and user setters below.
        /// </summary>
        public void SetEnvironmentVariableMachine(string varName, string value) { Environment.SetEnvironmentVariable(varName, value, EnvironmentVariableTarget.Machine); }
        public void SetEnvironmentVariableProcess(string varName, string value) { Environment.SetEnvironmentVariable(varName, value, EnvironmentVariableTarget.Process); }
        public void SetEnvironmentVariableUser(string varName, string value) { Environment.SetEnvironmentVariable(varName, value, EnvironmentVariableTarget.User); }
    }
}
