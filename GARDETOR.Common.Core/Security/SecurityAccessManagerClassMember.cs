/*
 * Keeps per-instance access rules for security-controlled objects and answers whether a user role
 * may call a named method or use property getters or setters. Rules are looked up in a fixed
 * order: an instance in the override list gets the fixed override set, an instance whose
 * SecurityAccessManagerID has a stored set gets that set, and any other gets the factory's default
 * set. SetAccess stores or removes sets keyed by that ID and raises AccessChanged through a
 * per-instance weak event manager, while AddSecurityAccessOverride and
 * RemoveSecurityAccessOverride start and end an override. The override list and the dictionary are
 * each guarded by locking the collection itself.
 */
using GARDETOR.Common.Core.TaskManagement;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Security
{
    internal class SecurityAccessManagerClassMember : ISecurityAccessManagerClassMember
    {
        /// <summary>
        /// Created on first use of the WeakEventManager property; it holds the AccessChanged
        /// handlers for this manager only.
        /// </summary>
        private WeakEventManager _weakEventManager;

        /// <summary>
        /// Keyed by SecurityAccessManagerID rather than by the instance, so instances that report
        /// the same ID share one stored set.
        /// </summary>
        private Dictionary<object, ISecurityAccessSetClassMember> _accessSetClassMemberDictionary = new Dictionary<object, ISecurityAccessSetClassMember>();
        /// <summary>
        /// Membership is tested with List.Contains, so it follows the instances' Equals.
        /// </summary>
        private List<ISecurityAccessControllable> _overrideList = new List<ISecurityAccessControllable>();
        /// <summary>
        /// Returned for every overridden instance whatever its ID; built with FieldOperational for
        /// both the getter and the setter role.
        /// </summary>
        private ISecurityAccessSetClassMember _overrideSet = GARDETOR.Global.Core.Security.SecurityFactory.CreateSecurityAccessSetClassMember(UserRole.FieldOperational, UserRole.FieldOperational);
        public event SecurityAccessManagerClassMemberAccessChanged AccessChanged
        {
            add
            {
                WeakEventManager.AddEventHandler("AccessChanged", value);
            }
            remove
            {
                WeakEventManager.RemoveEventHandler("AccessChanged", value);
            }
        }

        public SecurityAccessManagerClassMember()
        {
            // Construction fails with AuthorizationException until the authorization manager
            // reports it is initialized.
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized) throw new Licensing.AuthorizationException();
        }

        public ISecurityAccessSetClassMember GetAccess(ISecurityAccessControllable instance)
        {
            lock (_overrideList)
            {
                // An override wins over any stored set; the two locks are taken one after the
                // other, not held together.
                if (_overrideList.Contains(instance))
                {
                    return _overrideSet;
                }
            }

            lock (_accessSetClassMemberDictionary)
            {
                if (_accessSetClassMemberDictionary.ContainsKey(instance.SecurityAccessManagerID))
                    return _accessSetClassMemberDictionary[instance.SecurityAccessManagerID];
            }

            // With no override and no stored set, the factory default applies.
            return GARDETOR.Global.Core.Security.SecurityFactory.DefaultSecurityAccessSetClassMember;
        }

        private WeakEventManager WeakEventManager
        {
            get
            {
                //Warning: overriding methods can not override non-overriden events. Thus, we have to create a new instance. The WeakEventManager shouldn't be a static field here.
                if (_weakEventManager == null)
                {
                    _weakEventManager = new WeakEventManager();
                }
                return _weakEventManager;
            }
        }

        public bool HasAccessToMethod(ISecurityAccessControllable instance, string methodName, IUser user)
        {
            var access = GetAccess(instance);

            // A method with no entry is allowed for every user. With an entry, the enum values are
            // compared: a user whose role is ordered at or above the stored role passes, one below
            // it fails.
            if (access.Methods.ContainsKey(methodName))
                return user.Role >= access.Methods[methodName];
            else
                //cannot be distinguished between access denied and access not defined:
                return true;
        }

        public bool HasAccessToMethodCurrentUser(ISecurityAccessControllable instance, string methodName)
        {
            // Uses the user currently held by the application security manager.
            return HasAccessToMethod(instance, methodName, GARDETOR.Global.Core.Security.SecurityManagerApplication.CurrentUser);
        }

        public bool HasAccessToPropertyGetters(ISecurityAccessControllable instance, IUser user)
        {
            return user.Role >= GetAccess(instance).PropertyGetters;
        }

        public bool HasAccessToPropertyGettersCurrentUser(ISecurityAccessControllable instance)
        {
            return HasAccessToPropertyGetters(instance, GARDETOR.Global.Core.Security.SecurityManagerApplication.CurrentUser);
        }

        public bool HasAccessToPropertySetters(ISecurityAccessControllable instance, IUser user)
        {
            return user.Role >= GetAccess(instance).PropertySetters;
        }

        public bool HasAccessToPropertySettersCurrentUser(ISecurityAccessControllable instance)
        {
            return HasAccessToPropertySetters(instance, GARDETOR.Global.Core.Security.SecurityManagerApplication.CurrentUser);
        }

        public void SetAccess(ISecurityAccessControllable instance, ISecurityAccessControllable instanceToCopyFrom)
        {
            // Copies the source's effective set, so an overridden source passes on the override
            // set, and an unconfigured source passes the default, which clears the target's entry.
            var accessSetClassMember = GetAccess(instanceToCopyFrom);
            SetAccess(instance, accessSetClassMember);
        }

        public void SetAccess(ISecurityAccessControllable instance, ISecurityAccessSetClassMember accessSetClassMember)
        {
            // Storing the default is the same as having no entry, so it is done by removing the
            // entry; no AccessChanged event is raised on this path, even when an entry was
            // removed.
            if (GARDETOR.Global.Core.Security.SecurityFactory.DefaultSecurityAccessSetClassMember.Equals(accessSetClassMember))
            {
                //removes any current access settings for the instance!
                lock (_accessSetClassMemberDictionary)
                {
                    if (_accessSetClassMemberDictionary.ContainsKey(instance.SecurityAccessManagerID))
                    {
                        _accessSetClassMemberDictionary.Remove(instance.SecurityAccessManagerID);
                    }
                }
            }
            else
            {
                // The set placed in the dictionary and sent with the event is the one the factory
                // returns for the argument, not the argument itself.
                var clone = GARDETOR.Global.Core.Security.SecurityFactory.CreateSecurityAccessSetClassMember(accessSetClassMember);

                lock (_accessSetClassMemberDictionary)
                {
                    if (_accessSetClassMemberDictionary.ContainsKey(instance.SecurityAccessManagerID))
                    {
                        _accessSetClassMemberDictionary[instance.SecurityAccessManagerID] = clone;
                    }
                    else
                    {
                        _accessSetClassMemberDictionary.Add(instance.SecurityAccessManagerID, clone);
                    }

                    // Handlers run while the dictionary lock is held, so another thread's
                    // GetAccess or SetAccess waits until they return.
                    WeakEventManager.RaiseEvent("AccessChanged", this, instance, clone);
                }
            }
        }

        public void AddSecurityAccessOverride(ISecurityAccessControllable securityAccessControllable)
        {
            lock (_overrideList)
            {
                // Adding the same instance twice keeps one entry, so one
                // RemoveSecurityAccessOverride call ends the override however often it was added.
                if (!_overrideList.Contains(securityAccessControllable))
                {
                    _overrideList.Add(securityAccessControllable);
                }
            }
        }

        public void RemoveSecurityAccessOverride(ISecurityAccessControllable securityAccessControllable)
        {
            lock (_overrideList)
            {
                if (_overrideList.Contains(securityAccessControllable))
                {
                    _overrideList.Remove(securityAccessControllable);
                }
            }
        }
    }
}
