/*
 * A named, observable value whose Value getter and setter check the current user's access before
 * acting. Every value change goes through SetValue, which ignores equal values, keeps child
 * registration in step with observable values, raises ValueChanged through a weak event manager,
 * and then calls FireChanged. Global access changes are filtered by this property's
 * SecurityAccessManagerID and re-raised as AccessChanged. Equality depends on the name only, and
 * memento support rebuilds name, description, value and access.
 */
using System;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core.Data
{
    public class Property : AObservableClass, IProperty, IMementoOriginator
    {
        private string _description;
        private string _name;
        private object _value;
        private object _securityAccessManagerID;
        private WeakEventManager _weakEventManager;

        public Property(string name, object value)
        {
            this._name = name;
            // The constructor calls SetValue directly, bypassing the access check. Because _value
            // starts as null, a null initial value raises no events.
            SetValue(value);
            // The static global event holds a reference to this instance through the handler.
            Global.Core.Security.SecurityAccessManagerClassMember.AccessChanged += new SecurityAccessManagerClassMemberAccessChanged(SecurityAccessManagerClassMember_AccessChanged);
        }

        private void SecurityAccessManagerClassMember_AccessChanged(ISecurityAccessManagerClassMember sender, Security.ISecurityAccessControllable securityAccessControllable, Security.ISecurityAccessSetClassMember accessSetClassMember)
        {
            // Only access changes aimed at this property's ID are forwarded. Reading
            // SecurityAccessManagerID here creates the GUID if it does not exist yet.
            if (!this.SecurityAccessManagerID.Equals(securityAccessControllable.SecurityAccessManagerID)) return;
            WeakEventManager.RaiseEvent("AccessChanged", this, accessSetClassMember);
        }

        public Property(IProperty propertyToCopy)
            : this(propertyToCopy.Name, propertyToCopy.Value)
        {
            // The description is set on the field, so no change notification is raised. The copy
            // gets its own SecurityAccessManagerID, because the source's ID is not copied.
            this._description = propertyToCopy.Description;
        }


        [IncludeInMemento]
        public virtual string Description
        {
            get
            {
                // Null is normalised to an empty string, so the getter never returns null.
                if (_description == null) _description = "";
                return _description;
            }
            set
            {
                // An equal value (including null over null) returns early without raising
                // FireChanged.
                if (CompareHelper.CompareUsingEqualsConsideringNull(_description, value)) return;
                _description = value;
                FireChanged();
            }
        }

        [IncludeInMemento]
        public string Name
        {
            get
            {
                if (_name == null) _name = "";
                return _name;
            }
        }

        [IncludeInMemento]
        public virtual object Value
        {
            get
            {
                // Every read is checked, so ToString, which reads Value, can also throw
                // UnauthorizedAccessException.
                if (!Global.Core.Security.SecurityAccessManagerClassMember.HasAccessToPropertyGettersCurrentUser(this))
                {
                    throw new System.UnauthorizedAccessException();
                }
                return _value;
            }
            set
            {
                if (!Global.Core.Security.SecurityAccessManagerClassMember.HasAccessToPropertySettersCurrentUser(this))
                {
                    throw new System.UnauthorizedAccessException();
                }
                SetValue(value);
            }
        }

        private void SetValue(object value)
        {
            Object oldValue = _value;
            // For example, setting 5 over 5 returns here with no events raised.
            if (CompareHelper.CompareUsingEqualsConsideringNull(oldValue, value)) return;

            _value = value;

            // The old observable value is unregistered before the new one is registered, so child
            // change tracking follows the current value.
            IObservableClass oldObservableClass = oldValue as IObservableClass;
            if (oldObservableClass != null) UnregisterChild(oldObservableClass);

            IObservableClass currentObservableClass = value as IObservableClass;
            if (currentObservableClass != null) RegisterChild(currentObservableClass);

            // ValueChanged receives the new value and then the old one, and is raised before
            // FireChanged.
            WeakEventManager.RaiseEvent("ValueChanged", this, this._value, oldValue);


            FireChanged();
        }

        private WeakEventManager WeakEventManager
        {
            get
            {
                // The manager is created lazily on first use, whether that use is a subscription
                // or an event being raised.
                if (this._weakEventManager == null) this._weakEventManager = new WeakEventManager();
                return this._weakEventManager;
            }
        }

        public event PropertyValueChanged ValueChanged
        {
            add { WeakEventManager.AddEventHandler("ValueChanged", value); }
            remove { WeakEventManager.RemoveEventHandler("ValueChanged", value); }
        }

        public virtual event Security.SecurityAccessControllableAccessChanged AccessChanged
        {
            add { WeakEventManager.AddEventHandler("AccessChanged", value); }
            remove { WeakEventManager.RemoveEventHandler("AccessChanged", value); }
        }

        [IncludeInMemento]
        public virtual object SecurityAccessManagerID
        {
            get
            {
                // A GUID is created on first read and returned unchanged afterwards; this class
                // provides no setter for it.
                if (_securityAccessManagerID == null) _securityAccessManagerID = Guid.NewGuid();
                return _securityAccessManagerID;
            }
        }

        public virtual void Update(IProperty property)
        {
            // SetAccess runs before the assignment, so the setter's access check happens after
            // access has been applied from the given property.
            Global.Core.Security.SecurityAccessManagerClassMember.SetAccess(this, property);
            Value = property.Value;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // If the base comparison succeeds, the result is true. Otherwise any IProperty with
            // the same name, ignoring case, is equal regardless of its value.
            if (base.Equals(obj)) return true;

            IProperty property = obj as IProperty;
            if (property == null) return false;

            return this.Name.Equals(property.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            // The hash uses the lowercased name, in line with the name-only Equals.
            return this.Name.ToLower().GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0} = {1}", this.Name, this.Value);
        }

        #region IMementoOriginator Member
        public virtual IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            // The memento itself is produced by MementoFactoryData.CreateProperty from this
            // property and the lookup table.
            return MementoFactoryData.CreateProperty(this, metaInformationLookUpTable);
        }

        public virtual void SetMemento(IMemento memento)
        {
            IProperty property = memento as IProperty;
            // Any memento that does not implement IProperty is rejected with ArgumentException.
            if (property == null) throw new ArgumentException();

            // The name is written to the field because Name has no setter.
            this._name = property.Name;
            this.Description = property.Description;

            // The memento's value is converted back to its originator form. SetValue then applies
            // it without the setter's access check, and access is restored afterwards.
            var newValue = Global.Core.Memento.MementoManager.ConvertToOriginator(property.Value);
            this.SetValue(newValue);

            Global.Core.Security.SecurityAccessManagerClassMember.SetAccess(this, property);
        }

        #endregion // IMementoOriginator Member
    }
}
