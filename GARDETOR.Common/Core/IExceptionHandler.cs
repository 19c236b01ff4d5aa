/*
 * Declares the central exception and warning handler, which also manages do-not-show-again state
 * through its base interface. It records the last exception and warning and handles both, with and
 * without a do-not-show-again object, raising matching events. It collects observed warnings and
 * exceptions between StartObserving and StopObserving.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Logging;
using GARDETOR.Common.Core.Registry;

namespace GARDETOR.Common.Core
{
    public interface IExceptionHandler : IDoNotShowAgainManager
    {
        Exception LastException { get; }
        string LastWarning { get; }
        IList<string> ObservedWarnings { get; }
        IList<Exception> ObservedExceptions { get; }
        string GetExceptionMessage(Exception e);
        void LogException(Exception e);
        IDirectoryPath ExceptionLoggerDirectoryPath { get; }
        void HandleException(Exception e);
        void HandleExceptionDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, Exception e);
        void HandleWarning(string warning);
        void HandleWarningDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string warning);
        /// <summary>
        /// Only the warning-request variants return a bool; plain handling returns nothing.
        /// </summary>
        bool HandleWarningRequest(string warning);
        bool HandleWarningRequestDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string warning);
        event HandleException OnHandleException;
        event HandleWarning OnHandleWarning;
        event HandleWarningRequest OnHandleWarningRequest;
        void StartObserving();
        bool StopObserving();
        /// <summary>
        /// This overload also reports error and warning counts through out parameters.
        /// </summary>
        bool StopObserving(out int errorCount, out int warningCount);
        ILogger DebugLogger { get; }
    }
}
