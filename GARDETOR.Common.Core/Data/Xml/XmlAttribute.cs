/*
 * Wraps an XAttribute as a string property whose reads and writes are gated by the security access
 * manager for the current user. A write that changes the value updates the XAttribute and then
 * raises the non-generic ValueChanged, the generic ValueChanged and the base FireChanged, in that
 * order. The string Value and the explicit IProperty.Value share one path, so the checks and
 * events apply to both. Access changes reported by the global security manager are forwarded as
 * AccessChanged when they concern this attribute.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlAttribute : AObservableClass, IXmlAttribute, IProperty<string>, ICultureSpecific
    {
        public CultureInfo CultureInformation
        {
            get
            {
                return this._cultureInfo;
            }
        }

        public event PropertyValueChanged ValueChanged;

        private XAttribute _xAttribute;
        private IXmlNamespace _xmlNamespace;
        private CultureInfo _cultureInfo;

        private PropertyValueChanged<string> _genericValueChanged;
        /// <summary>
        /// Handlers added through the generic interface are stored and raised by the setter
        /// together with the non-generic ValueChanged.
        /// </summary>
        event PropertyValueChanged<string> IProperty<string>.ValueChanged
        {
            add
            {
                this._genericValueChanged += value;
            }
            remove
            {
                this._genericValueChanged -= value;
            }
        }

        public event SecurityAccessControllableAccessChanged AccessChanged;

        public XmlAttribute(XAttribute xAttribute, IXmlNamespace xmlNamespace, CultureInfo cultureInfo)
        {
            this._cultureInfo = cultureInfo;

            this._xAttribute = xAttribute;
            this._xmlNamespace = xmlNamespace;

            // The static event keeps its handlers through weak references, so the subscription
            // does not keep this instance alive.
            Global.Core.Security.SecurityAccessManagerClassMember.AccessChanged += new SecurityAccessManagerClassMemberAccessChanged(SecurityAccessManagerClassMember_AccessChanged);
        }

        void SecurityAccessManagerClassMember_AccessChanged(ISecurityAccessManagerClassMember sender, ISecurityAccessControllable securityAccessControllable, ISecurityAccessSetClassMember accessSetClassMember)
        {
            // SecurityAccessManagerID returns this instance, so this comparison runs the Equals
            // override below. As a result, any attribute with the same local name and namespace
            // passes, not only this object.
            if (!SecurityAccessManagerID.Equals(securityAccessControllable.SecurityAccessManagerID))
                return;

            this.AccessChanged?.Invoke(this, accessSetClassMember);
        }

        public string Name
        {
            get
            {
                return this._xAttribute.Name.LocalName;
            }
        }

        public IXmlNamespace Namespace
        {
            get
            {
                // Created lazily from XNamespace.None when no namespace was given, so Equals and
                // callers get an object rather than null.
                if (this._xmlNamespace == null)
                    this._xmlNamespace = new XmlNamespace(System.Xml.Linq.XNamespace.None.NamespaceName, "");

                return this._xmlNamespace;
            }
        }

        // Generic (string)
        public string Value
        {
            get
            {
                // Goes through the access-checked getter, so this throws
                // UnauthorizedAccessException in the same cases as IProperty.Value.
                if (((IProperty)this).Value == null)
                    return Global.Core.Reflection.ReflectionManager.GetDefaultValue<string>();

                return (string)((IProperty)this).Value;
            }
            set
            {
                ((IProperty)this).Value = value;
            }
        }

        // Implementation from IProperty
        object IProperty.Value
        {
            get
            {
                if (!Global.Core.Security.SecurityAccessManagerClassMember.HasAccessToPropertyGettersCurrentUser(this))
                    throw new UnauthorizedAccessException();

                return this._xAttribute.Value;
            }
            set
            {
                if (!Global.Core.Security.SecurityAccessManagerClassMember.HasAccessToPropertySettersCurrentUser(this))
                    throw new UnauthorizedAccessException();

                // Null passes this check; any other non-string type throws ArgumentException.
                if (value != null && !(value is string))
                    throw new ArgumentException();

                // Kept before the write so handlers receive both the old and the new value. An
                // equal value returns without writing or raising events.
                object oldValue = this._xAttribute.Value;

                if ((oldValue == null && value == null) || (oldValue != null && oldValue.Equals(value)))     // Selbe Referenz oder gleiche Referenz?
                    return;

                this._xAttribute.Value = value as string;

                this.ValueChanged?.Invoke(this, value, oldValue);
                this._genericValueChanged?.Invoke(this, value as string, oldValue as string);
                this.FireChanged();
            }
        }

        public object SecurityAccessManagerID
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Both accessors throw NotSupportedException, so callers must not read or set Description
        /// on an attribute.
        /// </summary>
        public string Description
        {
            get
            {
                throw new System.NotSupportedException("Ein XML-Attribut kann keine Beschreibung enthalten");
            }
            set
            {
                throw new System.NotSupportedException("Ein XML-Attribut kann keine Beschreibung enthalten");
            }
        }

        /// <summary>
        /// Only ICultureSpecific sources are accepted. Their culture is taken over before the value
        /// is copied through the access-checked setter, so the same checks and events apply.
        /// </summary>
        public void Update(IProperty property)
        {
            ICultureSpecific cultureSpecific = property as ICultureSpecific;

            if (cultureSpecific == null)
                throw new NotSupportedException("XmlAttribute kann nur mit ICultureSpecific geupdated werden, nicht mit normalem IProperty oder dergleichen.");

            this._cultureInfo = cultureSpecific.CultureInformation;

            ((IProperty)this).Value = property.Value;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (base.Equals(obj))        // Referenzgleichheit
                return true;

            IXmlAttribute xml = obj as IXmlAttribute;

            if (xml == null)
                return false;

            // Equality ignores the value: name and namespace alone decide, and Name is only the
            // local name.
            if (!this.Name.Equals(xml.Name))
                return false;

            if (!this.Namespace.Equals(xml.Namespace))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Uses only the name, which keeps equal attributes at equal hash codes because Equals
            // requires equal names.
            return this.Name.GetHashCode();
        }

        /// <summary>
        /// Returns XAttribute's own text form, the name and value written as XML.
        /// </summary>
        public override string ToString()
        {
            return this._xAttribute.ToString();
        }

        public void Update(IProperty<string> property)
        {
            this.Update((IProperty)property);
        }

        /// <summary>
        /// Exposes the wrapped XAttribute; changes made through it bypass the access checks and
        /// raise none of this class's events.
        /// </summary>
        public XAttribute XAttribute
        {
            get
            {
                return this._xAttribute;
            }
        }
    }
}
