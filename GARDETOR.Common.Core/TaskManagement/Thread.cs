using System;
using System.Globalization;
using System.Threading;

namespace GARDETOR.Common.Core.TaskManagement
{
  /// <summary>
  /// Wraps System.Threading.Thread.
  /// </summary>
  internal class Thread : IThread
  {
    #region Member

    protected readonly System.Threading.Thread _thread;

    #endregion

    /// <summary>
    /// Wraps an existing thread, e.g. the current one.
    /// </summary>
    public Thread(System.Threading.Thread thread)
    {
      this._thread = thread;
    }

    /// <summary>
    /// Creates a thread that runs threadStart once started.
    /// </summary>
    public Thread(ApartmentStateGI apartmentState, ThreadStart threadStart, bool isBackground)
      : this(new System.Threading.Thread(new System.Threading.ThreadStart(threadStart)))
    {
      this.Initialize(apartmentState, isBackground);
    }

    /// <summary>
    /// Sets the apartment state and the background flag; both must be set before the thread starts.
    /// </summary>
    protected void Initialize(ApartmentStateGI apartmentState, bool isBackground)
    {
      // Unknown leaves the apartment state of the new thread as it is.
      if (apartmentState == ApartmentStateGI.STA)
      {
        this._thread.SetApartmentState(ApartmentState.STA);
      }
      else if (apartmentState == ApartmentStateGI.MTA)
      {
        this._thread.SetApartmentState(ApartmentState.MTA);
      }
      this._thread.IsBackground = isBackground;
    }

    #region IThread

    public ApartmentStateGI ApartementState
    {
      get
      {
        switch (this._thread.GetApartmentState())
        {
          case ApartmentState.STA:
            return ApartmentStateGI.STA;
          case ApartmentState.MTA:
            return ApartmentStateGI.MTA;
          default:
            return ApartmentStateGI.Unknown;
        }
      }
    }

    public bool IsAlive
    {
      get { return this._thread.IsAlive; }
    }

    public bool IsBackground
    {
      get { return this._thread.IsBackground; }
    }

    public int ManagedThreadID
    {
      get { return this._thread.ManagedThreadId; }
    }

    public CultureInfo CultureUI
    {
      get { return this._thread.CurrentUICulture; }
      set { this._thread.CurrentUICulture = value; }
    }

    public void Abort()
    {
      this._thread.Abort();
    }

    public void Join()
    {
      this._thread.Join();
    }

    public bool Join(TimeSpan timeout)
    {
      return this._thread.Join(timeout);
    }

    public virtual void Start()
    {
      this._thread.Start();
    }

    #endregion
  }
}
