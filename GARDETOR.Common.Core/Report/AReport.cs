/*
 * Base for reports, storing a display name and the time of construction, neither of which can
 * change afterwards.
 */
using System;

namespace GARDETOR.Common.Core.Report {
    public abstract class AReport : IReport {
        public AReport(string displayName) {
            DisplayName = displayName;

            // DateTime.Now gives local time, not UTC.
            TimeStamp = DateTime.Now;
        }

        public string DisplayName { get; }
        public DateTime TimeStamp { get; }
    }
}
