/*
 * A message's do-not-show-again setting: its scope, message identifier and a read-write state.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Media;
using GARDETOR.Common.Core.Registry;

namespace GARDETOR.Common.Core
{
    public interface IDoNotShowAgainObject
    {
        DoNotShowAgainScope Scope { get; }
        string MessageID { get; }
        bool DoNotShowAgainState { get; set; }
    }
}
