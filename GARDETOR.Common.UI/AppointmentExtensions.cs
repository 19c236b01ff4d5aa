/*
 * Casts an appointment to IPersistentObject and returns its RowHandle as T, or null when it isn't
 * a T.
 */
namespace GARDETOR.Common.UI
{
    public static class AppointmentExtensions
    {
        public static T GetDataBind<T>(this DevExpress.XtraScheduler.Appointment appointment)
            where T : class
        {
            return ((DevExpress.XtraScheduler.IPersistentObject)appointment).RowHandle as T;
        }
    }
}
