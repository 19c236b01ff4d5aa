/*
 * Callback for an undistributed ticket and its mapping key, returning an object to the caller.
 */
namespace GARDETOR.Common.Core.Communication
{
    public delegate object TicketNotDistributed(object ticket, object mappingKey);
}
