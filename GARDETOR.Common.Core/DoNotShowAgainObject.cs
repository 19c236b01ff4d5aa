/*
 * Holds a message identifier and its scope, both fixed at construction, with a settable flag
 * recording whether that message should be suppressed; the flag starts false.
 */
namespace GARDETOR.Common.Core

{
    internal class DoNotShowAgainObject : IDoNotShowAgainObject
    {
        #region Fields

        private bool _doNotShowAgainState;
        private DoNotShowAgainScope _scope;
        /// <summary>
        /// The constructor always replaces this empty default with its argument, so a null
        /// messageID is stored as null.
        /// </summary>
        private string _messageID = "";

        #endregion

        #region Constructor

        public DoNotShowAgainObject(DoNotShowAgainScope scope, string messageID)
        {
            _scope = scope;
            _messageID = messageID;
        }

        #endregion

        #region Properties

        public bool DoNotShowAgainState
        {
            get { return _doNotShowAgainState; }
            set { _doNotShowAgainState = value; }
        }

        public string MessageID
        {
            get { return _messageID; }
        }
        public DoNotShowAgainScope Scope
        {
            get { return _scope; }
        }

        #endregion
    }
}
