/*
 * Holds a property as plain data: Name, Description, Value and SecurityAccessManagerID are simple
 * auto-properties. The declared events are never raised here, and Update throws. Two dumps are
 * equal when their names match ignoring case and their values are equal under object.Equals. The
 * hash comes from the lowercased name alone, so dumps that differ only in Value share a hash code.
 */
using System;

namespace GARDETOR.Common.Core.Data
{
    public abstract class APropertyDump : AObservableClassDump, IProperty
    {
        protected APropertyDump()
        {

        }

        protected APropertyDump(IProperty toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {

        }

        protected APropertyDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {

        }

        #region IProperty Members

        public event PropertyValueChanged ValueChanged;

        public string Description { get; set; }

        public string Name { get; set; }

        public object Value { get; set; }

        public void Update(IProperty property)
        {
            throw new NotSupportedException();
        }

        public event GARDETOR.Common.Core.Security.SecurityAccessControllableAccessChanged AccessChanged;

        public object SecurityAccessManagerID { get; set; }

        public override bool Equals(object obj)
        {
            var property = obj as APropertyDump;
            if (property == null) return false;

            // Name must be non-null on this instance, because Equals is called on it directly.
            if (!this.Name.Equals(property.Name, StringComparison.CurrentCultureIgnoreCase)) return false;

            // object.Equals treats two null values as equal and otherwise defers to the stored
            // value's own Equals.
            return object.Equals(this.Value, property.Value);
        }

        public override int GetHashCode()
        {
            return this.Name.ToLower().GetHashCode();
        }

        public override string ToString()
        {
            // For example, Name "Width", Value 5 and Description "Int32" format as "Width = 5
            // type(Int32)"; an empty Description gives just "Width = 5".
            return string.Format("{0} = {1}{2}", this.Name, this.Value, !string.IsNullOrEmpty(this.Description) ? " type(" + this.Description + ")" : "");
        }
        #endregion
    }
}
