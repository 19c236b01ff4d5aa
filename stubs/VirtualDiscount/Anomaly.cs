// Stand-in for VirtualDiscount.DesktopInterface.Utils.Anomaly, the host application's validation record: an anomaly
// found by a check, with its criticity and its message, as GIBox/ListeAnomalies list them.
using System;

namespace VirtualDiscount.DesktopInterface.Utils
{
    /// <summary>
    /// An anomaly found by a check: how critical it is and what it says. Anomalies sort by criticity, the most
    /// critical first.
    /// </summary>
    public class Anomaly : IComparable<Anomaly>
    {
        /// <summary>
        /// Criticity levels, from the least to the most critical: the threshold of ListeAnomalies blocks every
        /// anomaly at or above the level it is given.
        /// </summary>
        public enum eCriticity
        {
            Debug,
            Info,
            Notice,
            Warning,
            Blocking,
            Error,
            Critical
        }

        /// <summary>
        /// An anomaly of this criticity with this message.
        /// </summary>
        public Anomaly(eCriticity criticity, string description)
        {
            Criticity = criticity;
            Description = description;
        }

        /// <summary>
        /// How critical the anomaly is.
        /// </summary>
        public eCriticity Criticity { get; private set; }

        /// <summary>
        /// The anomaly's message.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Orders by criticity, the most critical first; a null anomaly comes last.
        /// </summary>
        public int CompareTo(Anomaly other)
        {
            if (other == null)
                return -1;

            return other.Criticity.CompareTo(Criticity);
        }
    }
}
