using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Factories are built on first use and kept; setting a property replaces the default for
    /// every later caller. The dispatcher is the one of the thread that created the environment.
    /// </summary>
    internal class EnvironmentTaskManagement : IEnvironmentTaskManagement
    {
        private ICommandFactory _commandFactory;
        private IProcessFactory _processFactory;
        private IThreadFactory _threadFactory;
        private IThreadManager _threadManager;
        private ITimerFactory _timerFactory;

        public IDispatcher ApplicationMainThreadDispatcher { get; set; }
        public IApplicationSingleInstanceManager ApplicationSingleInstanceManager { get; set; }
        public ICommandFactory CommandFactory { get { if (_commandFactory == null) { CommandFactory = new CommandFactory(); } return _commandFactory; } set { _commandFactory = value; } }
        public IProcessFactory ProcessFactory { get { if (_processFactory == null) { ProcessFactory = new ProcessFactory(); } return _processFactory; } set { _processFactory = value; } }
        public IThreadFactory ThreadFactory { get { if (_threadFactory == null) { ThreadFactory = new ThreadFactory(); } return _threadFactory; } set { _threadFactory = value; } }
        public IThreadManager ThreadManager { get { if (_threadManager == null) { ThreadManager = new ThreadManager(); } return _threadManager; } set { _threadManager = value; } }
        public ITimerFactory TimerFactory { get { if (_timerFactory == null) { TimerFactory = new TimerFactory(); } return _timerFactory; } set { _timerFactory = value; } }
    }
}
