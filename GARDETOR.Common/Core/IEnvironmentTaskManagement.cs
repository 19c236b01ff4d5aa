/*
 * Environment section for threading and processes: a settable main-thread dispatcher,
 * single-instance manager and thread manager, plus factories for commands, processes, threads and
 * timers.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentTaskManagement
    {
        IDispatcher ApplicationMainThreadDispatcher { get; set; }
        IApplicationSingleInstanceManager ApplicationSingleInstanceManager { get; set; }
        ICommandFactory CommandFactory { get; set; }
        IProcessFactory ProcessFactory { get; set; }
        IThreadFactory ThreadFactory { get; set; }
        IThreadManager ThreadManager { get; set; }
        ITimerFactory TimerFactory { get; set; }
    }
}
