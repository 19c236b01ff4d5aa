/*
 * Creates IThread wrappers. Overloads without an apartment state or background flag default to MTA
 * background threads.
 */
using System.Globalization;
using System.Threading;

namespace GARDETOR.Common.Core.TaskManagement
{
  internal class ThreadFactory : IThreadFactory
  {
    /// <summary>
    /// Copies the constructing thread's culture and UI culture into the app domain defaults, so
    /// threads that start later without their own culture use them instead of the system culture.
    /// </summary>
    public ThreadFactory()
    {
      CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
      CultureInfo.DefaultThreadCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
    }

    #region IThreadFactory

    /// <summary>
    /// A new wrapper is made on every read.
    /// </summary>
    public IThread CurrentThread
    {
      get { return new Thread(System.Threading.Thread.CurrentThread); }
    }

    public IThread Create(ThreadStart threadStart)
    {
      return Create(threadStart, ApartmentStateGI.MTA, true);
    }

    public IThread Create(ThreadStart threadStart, ApartmentStateGI apartmentState, bool isBackground)
    {
      return new Thread(apartmentState, threadStart, isBackground);
    }

    public IThread Create(ParameterizedThreadStart parameterizedThreadStart, object threadParameter)
    {
      return Create(parameterizedThreadStart, threadParameter, ApartmentStateGI.MTA, true);
    }

    public IThread Create(ParameterizedThreadStart parameterizedThreadStart, object threadParameter, ApartmentStateGI apartmentState, bool isBackground)
    {
      return new ParameterizedThread(apartmentState, parameterizedThreadStart, threadParameter, isBackground);
    }

    #endregion
  }
}
