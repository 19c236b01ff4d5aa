using System.Runtime.Remoting;
using System.Runtime.Remoting.Services;

namespace GARDETOR.Common.Networking.Remoting
{
    /// <summary>
    /// Writes the remoting infrastructure's marshal, unmarshal and disconnect events to a sniffer.
    /// </summary>
    internal class TrackingHandler : ITrackingHandler
    {
        #region Fields (1)

        private Sniffer _sniffer;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TrackingHandler"/> Klasse.
        /// </summary>
        /// <param name="sniffer">The log to write to.</param>
        public TrackingHandler(Sniffer sniffer)
        {
            _sniffer = sniffer;
        }

        #endregion Constructors

        #region Methods (3)

        /// <summary>
        /// Called when an object has been marshaled.
        /// </summary>
        public void MarshaledObject(object obj, ObjRef or)
        {
            _sniffer.log("Tracking: marshaled " + Describe(or));
        }

        /// <summary>
        /// Called when an object has been unmarshaled.
        /// </summary>
        public void UnmarshaledObject(object obj, ObjRef or)
        {
            _sniffer.log("Tracking: unmarshaled " + Describe(or));
        }

        /// <summary>
        /// Called when an object has been disconnected.
        /// </summary>
        public void DisconnectedObject(object obj)
        {
            // GetType, not ToString: ToString on a proxy would be a remote call.
            _sniffer.log("Tracking: disconnected " + obj.GetType().FullName);
        }

        private static string Describe(ObjRef or)
        {
            return string.Format("{0} (URI: {1})", (or.TypeInfo != null) ? or.TypeInfo.TypeName : "", or.URI);
        }

        #endregion Methods
    }
}
