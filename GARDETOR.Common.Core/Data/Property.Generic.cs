using GARDETOR.Common.Core.Security;
using System;
using GARDETOR.Common.Core.TaskManagement;
using System.Linq;
using System.Xml.Serialization;
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Core.Data
{
    /// <summary>
    /// Typed view over the untyped base property: values are stored as object in the base, and
    /// every write passes through the explicit IProperty.Value setter, which checks the type.
    /// </summary>
    public class Property<T> : Property, IProperty<T>
    {
        #region Constructors

        public Property()
            :
            base(String.Empty, null)
        {}

        public Property(String name, T value)
            : 
            base(name, value)
        {}

        public Property(IProperty<T> propertyToCopy)
            : 
            base(propertyToCopy)
        {}

        #endregion

        #region IProperty<T> Implementation

        /// <summary>
        /// A null stored value reads back as the default of T, so a value type never yields null
        /// here; for a reference type T the result is still null.
        /// </summary>
        public virtual new T Value
        {
            get
            {
                if (((IProperty)this).Value == null)
                {
                    return Global.Core.Reflection.ReflectionManager.GetDefaultValue<T>();
                }

                return (T)((IProperty)this).Value;
            }

            set
            {
                ((IProperty)this).Value = value;
            }
        }

        /// <summary>
        /// Handlers are kept by the weak event manager under the key "ValueChanged", so subscribing
        /// does not by itself keep the subscriber alive.
        /// </summary>
        public virtual event PropertyValueChanged<T> ValueChanged
        {
            add
            {
                WeakEventManager.AddEventHandler("ValueChanged", value);
            }

            remove
            {
                WeakEventManager.RemoveEventHandler("ValueChanged", value);
            }
        }

        #region Interface

        object IProperty.Value
        {
            get
            {
                // In diesem Fall brauchen wir hier nichts zusätzlich zu machen. Wenn das Objekt null ist, wird später in der Instanz von Property.Vaüe das Value Property generisch zurück gegeben (default(T)).
                return base.Value;
            }

            set
            {

                // Only null or an instance of T is accepted; any other type throws before the
                // stored value or the event is touched.
                if (value != null && !(value is T)) { throw new ArgumentException(); }

                // The old value is read through the typed getter, so a null stored value becomes
                // default(T) before the comparison.
                T oldValue = ((IProperty<T>)this).Value;

                // Assigning an equal value does nothing and raises no event.
                if (!CompareHelper.CompareUsingEqualsConsideringNull(oldValue, value))
                {
                    base.Value = value;
                    // The event carries the new and old values as T; a null new value is read back
                    // through the typed getter, which gives default(T).
                    WeakEventManager.RaiseEvent("ValueChanged", this, ((IProperty<T>)this).Value, oldValue);
                }
            }
        }

        #endregion

        #endregion // IProperty Implementation

        #region Private Properties

        /// <summary>
        /// The manager is created lazily on first subscribe or raise, so properties that are never
        /// observed don't allocate one.
        /// </summary>
        private WeakEventManager WeakEventManager
        {
            get
            {
                if (_weakEventManager == null)
                {
                    _weakEventManager = new WeakEventManager();
                }
                return _weakEventManager;
            }
        }
        private WeakEventManager _weakEventManager;

        #endregion // Private Properties

        #region Public methods

        /// <summary>
        /// Updates the wrapped value using the wrapped value from the given Object.
        /// The event ValueChanged will be fired.
        /// </summary>
        /// <param name="property"></param>
        public void Update(IProperty<T> property)
        {
            // Both overloads end in the override below, so the type check applies to typed callers
            // too.
            Update((IProperty)property);
        }

        /// <summary>
        /// Updates the wrapped value using the wrapped value from the given Object.
        /// The event ValueChanged will be fired.
        /// </summary>
        /// <param name="property">Contains Value used for update.</param>
        public override void Update(IProperty property)
        {
            IProperty<T> concreteProperty = property as IProperty<T>;
            // Only a property of the same T may be used for the update; anything else throws.
            if (concreteProperty == null) { throw new ArgumentException(); }
            // As in the base, access rights are copied before the value is assigned; the value goes
            // through the typed setter, so ValueChanged reaches its subscribers.
            Global.Core.Security.SecurityAccessManagerClassMember.SetAccess(this, concreteProperty);
            ((IProperty)this).Value = ((IProperty)concreteProperty).Value;
        }

        #region IMementoOriginator Implementation

        /// <summary>
        /// Snapshots go through the generic factory method so that T is kept in the memento.
        /// </summary>
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactoryData.CreatePropertyGeneric<T>(this, metaInformationLookUpTable);
        }

        #endregion

        #endregion
    }
}
