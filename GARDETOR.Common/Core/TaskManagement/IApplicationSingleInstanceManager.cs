/*
 * Reports whether this is the first application instance, with an option to show the first one.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IApplicationSingleInstanceManager
    {
        int WM_SHOWFIRSTINSTANCE_UNIQUE { get; }
        void ShowFirstInstance();
        bool IsFirstInstance(bool showFirstInstance);
    }
}
