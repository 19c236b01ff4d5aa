/*
 * Presents a typed IProperty<T> as a string Property. Description, the access ID and the value go
 * straight to the wrapped property, and subclasses supply the two conversions between T and
 * string. The string form is cached in _stringValue and built lazily on read. Whenever the wrapped
 * property raises ValueChanged, the cache is cleared. The wrapper re-raises value and access
 * changes with itself as the sender.
 */
namespace GARDETOR.Common.Core.Data
{
    public abstract class APropertyWrapper<T> : Property<string>
    {
        private IProperty<T> _wrappedProperty;
        protected string _stringValue;
        protected abstract string ConvertToStringValue(T value);
        protected abstract T ConvertToTypedValue(string value);

        public APropertyWrapper(IProperty<T> wrappedProperty)
            : base(wrappedProperty.Name, "")
        {
            this._wrappedProperty = wrappedProperty;
            this._wrappedProperty.AccessChanged += new Security.SecurityAccessControllableAccessChanged(_wrappedProperty_AccessChanged);
            this._wrappedProperty.ValueChanged += new PropertyValueChanged<T>(_wrappedProperty_ValueChanged);
        }

        private void _wrappedProperty_ValueChanged(IProperty<T> property, T newValue, T oldValue)
        {
            string oldStringValue = _stringValue;
            // The cache is cleared before handlers run, so a handler that reads Value gets the
            // freshly converted string. oldStringValue is null if Value was never read before the
            // change.
            _stringValue = null;
            ValueChanged?.Invoke(this, this.Value, oldStringValue);
        }

        private void _wrappedProperty_AccessChanged(GARDETOR.Common.Core.Security.ISecurityAccessControllable sender, Security.ISecurityAccessSetClassMember accessSetClassMember)
        {
            AccessChanged?.Invoke(this, accessSetClassMember);
        }


        public override string Description
        {
            get { return this._wrappedProperty.Description; }
            set { this._wrappedProperty.Description = value; }
        }

        public override object SecurityAccessManagerID
        {
            get
            {
                return _wrappedProperty.SecurityAccessManagerID;
            }
        }

        public override string Value
        {
            get
            {
                if (_stringValue == null)
                {
                    _stringValue = ConvertToStringValue(_wrappedProperty.Value);
                }
                return _stringValue;
            }
            set
            {
                // The setter does not touch the cache. It is refreshed only when the wrapped
                // property raises ValueChanged, so if no event is raised the previously cached
                // string remains.
                _wrappedProperty.Value = ConvertToTypedValue(value);
            }
        }

        public override event Security.SecurityAccessControllableAccessChanged AccessChanged;

        public override event PropertyValueChanged<string> ValueChanged;
    }
}
