/*
 * Reads and writes environment variables at machine, process or user level, with one get and one
 * set method per level.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentEnvironmentVariables
    {
        string GetEnvironmentVariableMachine(string varName);
        string GetEnvironmentVariableProcess(string varName);
        string GetEnvironmentVariableUser(string varName);
        void SetEnvironmentVariableMachine(string varName, string value);
        void SetEnvironmentVariableProcess(string varName, string value);
        void SetEnvironmentVariableUser(string varName, string value);
    }
}
