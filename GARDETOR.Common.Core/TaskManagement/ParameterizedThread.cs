namespace GARDETOR.Common.Core.TaskManagement
{
  /// <summary>
  /// Wraps a System.Threading.Thread that is started with a parameter.
  /// </summary>
  internal class ParameterizedThread : Thread
  {
    #region Member

    private readonly object _parameter;

    #endregion

    /// <summary>
    /// Creates a thread that runs parameterizedThreadStart with parameter once started.
    /// </summary>
    public ParameterizedThread(ApartmentStateGI apartmentState, ParameterizedThreadStart parameterizedThreadStart, object parameter, bool isBackground)
      : base(new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(parameterizedThreadStart)))
    {
      this._parameter = parameter;
      this.Initialize(apartmentState, isBackground);
    }

    #region IThread

    /// <summary>
    /// Starts the thread and passes it the parameter given to the constructor.
    /// </summary>
    public override void Start()
    {
      this._thread.Start(this._parameter);
    }

    #endregion
  }
}
