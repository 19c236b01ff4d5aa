/*
 * Timer callback that takes the same object type as the userData parameter of
 * ITimerFactory.Create.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void TimerCallback(object userData);
}
