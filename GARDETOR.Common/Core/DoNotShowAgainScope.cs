/*
 * Where do-not-show-again choices are stored; only the current user scope exists.
 */
namespace GARDETOR.Common.Core
{
    public enum DoNotShowAgainScope
    {
        CurrentUser = 0
    }
}
