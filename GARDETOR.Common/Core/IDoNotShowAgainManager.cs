/*
 * Declares do-not-show-again bookkeeping. It creates per-user or global state objects for a
 * message identifier and can query and clear state for one object or a whole scope. It also
 * returns the registry key holding a scope's state.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Registry;

namespace GARDETOR.Common.Core
{
    public interface IDoNotShowAgainManager
    {
        void ClearDoNotShowAgainState(IDoNotShowAgainObject doNotShowAgainObject);
        void ClearDoNotShowAgainStateAll(DoNotShowAgainScope scope);
        IDoNotShowAgainObject CreateDoNotShowAgainObjectCurrentUser(string messageID);
        IDoNotShowAgainObject CreateDoNotShowAgainObjectGlobal(string messageID);
        IRegistryKey DoNotShowAgainStateRegistryKey(DoNotShowAgainScope scope);
        bool ExistsDoNotShowAgain(DoNotShowAgainScope scope, string messageID);
        bool ExistsDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject);
    }
}
