/*
 * Disposable text log that writes plain text, lines and time stamps, and can be cleared; an
 * AutoFlush switch sits alongside an explicit Flush.
 */
using System;

namespace GARDETOR.Common.Core.Logging
{
    public interface ILogger : IDisposable
    {
        Boolean AutoFlush { get; set; }

        //---------------------------------------

        void Clear();
        void Flush();
        void Log(String text);
        void LogLine();
        void LogLine(String line);
        void LogTimeStamp();       
    }
}
