using GARDETOR.Common.UI.InputDevice;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Defines methods to retrieve environment information related to input devices.
    /// </summary>
    public class EnvironmentInputDevice : IEnvironmentInputDevice
    {
        /// <summary>
        /// Both collaborators are created on first access by their property getters, so
        /// constructing this class does no keyboard work.
        /// </summary>
        IKeyboardInfoFactory _keyboardInfoFactory;
        IKeyboardManager _keyboardManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentInputDevice"/> class.
        /// </summary>
        public EnvironmentInputDevice()
        {

        }

        /// <summary>
        /// Gets the key board information factory.
        /// </summary>
        /// <value>The key board information factory.</value>
        public IKeyboardInfoFactory KeyboardInfoFactory
        {
            get
            {
                // Lazy creation with no locking; concurrent first calls from two threads may each
                // create an instance, and the last assignment wins.
                if (_keyboardInfoFactory == null)
                {
                    _keyboardInfoFactory = new KeyboardInfoFactory();
                }
                return _keyboardInfoFactory;
            }
        }

        /// <summary>
        /// Gets the keyboard manager.
        /// </summary>
        /// <value>The keyboard manager.</value>
        public IKeyboardManager KeyboardManager
        {
            get
            {
                // Same lazy pattern as the factory; once created, the manager is reused for the
                // lifetime of this object.
                if (_keyboardManager == null)
                {
                    _keyboardManager = new KeyboardManager();
                }
                return _keyboardManager;
            }
        }
    }
}
