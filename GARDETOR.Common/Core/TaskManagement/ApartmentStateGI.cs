/*
 * Thread apartment states numbered as in System.Threading.ApartmentState, so STA is 0 and the
 * default.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public enum ApartmentStateGI
    {
        STA,
        MTA,
        Unknown
    }
}
