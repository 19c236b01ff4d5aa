/*
 * Exposes the untyped property dump through IProperty<T>. The typed Value reads and writes the
 * base object Value: it casts on read and returns the reflection manager's default for T when the
 * stored value is null. Subscribing to ValueChanged, unsubscribing from it, and calling Update all
 * throw NotSupportedException.
 */
using System;
namespace GARDETOR.Common.Core.Data
{
    public abstract class APropertyDump<T> : APropertyDump, IProperty<T>
    {
        protected APropertyDump(IProperty<T> toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {

        }

        protected APropertyDump()
        {

        }

        #region IProperty<T> Members

        T IProperty<T>.Value
        {
            get
            {
                if (this.Value == null) return Global.Core.Reflection.ReflectionManager.GetDefaultValue<T>();
                // The cast throws InvalidCastException when the stored object is neither null nor
                // a T.
                return (T)this.Value;
            }
            set { this.Value = value; }
        }

        event PropertyValueChanged<T> IProperty<T>.ValueChanged
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        public void Update(IProperty<T> property)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
