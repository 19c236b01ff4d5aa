/*
 * Handler asked to supply an updated name for a type representation.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    public delegate void GetUpdatedTypeNameRequest(IGetUpdatedTypeNameRequestEventArgs args);
}
