/*
 * A report identified by a display name and a time stamp.
 */
using System;

namespace GARDETOR.Common.Core.Report
{
    public interface IReport
    {
        String DisplayName { get; }        
        DateTime TimeStamp { get; }
    }
}
