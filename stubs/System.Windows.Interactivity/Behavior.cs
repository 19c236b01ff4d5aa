// Stand-in for System.Windows.Interactivity.Behavior and Behavior<T> (Blend SDK): a behavior attached to one element, with
// the members that GARDETOR.Common.UI.WPF's behaviors and views use.
namespace System.Windows.Interactivity
{
    /// <summary>
    /// Encapsulates state information and zero or more ICommands into an attachable object.
    /// </summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type _associatedType;

        /// <summary>
        /// Initializes a new instance of the <see cref="Behavior"/> class.
        /// </summary>
        /// <param name="associatedType">The type of the objects the behavior can be attached to.</param>
        internal Behavior(Type associatedType)
        {
            _associatedType = associatedType;
        }

        /// <summary>
        /// Gets the object to which this behavior is attached; null while detached.
        /// </summary>
        protected DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// Attaches to the specified object and calls OnAttached.
        /// </summary>
        /// <param name="dependencyObject">The object to attach to; must be of the behavior's associated type.</param>
        public void Attach(DependencyObject dependencyObject)
        {
            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("The behavior is already attached.");
            }
            if (!_associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException(string.Format("The behavior attaches only to a {0}.", _associatedType.Name));
            }
            AssociatedObject = dependencyObject;
            OnAttached();
        }

        /// <summary>
        /// Calls OnDetaching and detaches from the associated object.
        /// </summary>
        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected virtual void OnDetaching()
        {
        }
    }

    /// <summary>
    /// Encapsulates state information and zero or more ICommands into an attachable object.
    /// </summary>
    /// <typeparam name="T">The type the behavior can be attached to.</typeparam>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Behavior{T}"/> class.
        /// </summary>
        protected Behavior()
            : base(typeof(T))
        {
        }

        /// <summary>
        /// Gets the object to which this behavior is attached; null while detached.
        /// </summary>
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }
}
