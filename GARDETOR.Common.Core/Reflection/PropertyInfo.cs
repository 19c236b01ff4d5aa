/*
 * Wraps a framework PropertyInfo: it caches wrapped index parameters and accessor methods,
 * forwards value reads and writes to the wrapped property, and compares by name and declaring
 * type. AuxiliaryData is a free slot that nothing in this class reads.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Reflection
{
    /// <summary>
    /// Part of ReflectionRessource
    /// </summary>
    internal class PropertyInfo : AMemberInfo, IPropertyInfo
    {
        private System.Reflection.PropertyInfo _propertyInfo;
        public PropertyInfo(System.Reflection.PropertyInfo propertyInfo) : base(propertyInfo) { _propertyInfo = propertyInfo; }


        #region Properties
        public Object AuxiliaryData { get; set; }

        List<IParameterInfo> _indexParameters;
        public IList<IParameterInfo> GetIndexParameters
        {
            get
            {
                // Built once; an ordinary property yields an empty list, an indexer such as
                // this[Int32 i] a one-element list.
                if (_indexParameters == null)
                {
                    _indexParameters = new List<IParameterInfo>();
                    System.Reflection.ParameterInfo[] indexParameters = _propertyInfo.GetIndexParameters();
                    foreach (System.Reflection.ParameterInfo step in indexParameters) { _indexParameters.Add(new ParameterInfo(step)); }
                }
                return _indexParameters;
            }
        }

        IMethodInfo _getMethod;
        public IMethodInfo GetMethod { get { if (_getMethod == null) { _getMethod = new MethodInfo(_propertyInfo.GetMethod); } return _getMethod; } }
        IMethodInfo _setMethod;
        /// <summary>
        /// For a read-only property this stays null and the wrapped SetMethod is checked again on
        /// each read, whereas a found accessor is wrapped once and reused.
        /// </summary>
        public IMethodInfo SetMethod { get { if (_setMethod == null && _propertyInfo.SetMethod != null) { _setMethod = new MethodInfo(_propertyInfo.SetMethod); } return _setMethod; } }

        public Type PropertyType { get { return _propertyInfo.PropertyType; } }
        #endregion


        #region Methods
        public Object GetValue(Object obj)
        {
            return _propertyInfo.GetValue(obj);
        }
        /// <summary>
        /// Passes the single index as a one-element array, so it serves indexers with exactly one
        /// parameter; index 3 becomes new Object[] { 3 }.
        /// </summary>
        public Object GetValue(Object obj, Object index)
        {
            return _propertyInfo.GetValue(obj, new Object[] { index });
        }
        public void SetValue(Object obj, Object value)
        {
            _propertyInfo.SetValue(obj, value);
        }
        #endregion


        public override bool Equals(Object obj)
        {
            if (base.Equals(obj)) { return true; }
            PropertyInfo propertyInfo = (obj as PropertyInfo);
            if (propertyInfo == null) { return false; }
            // Equality compares the name and declaring type, so a property read through a derived
            // type equals the one of its base.
            return Name.Equals(propertyInfo.Name) && _propertyInfo.DeclaringType.Equals(propertyInfo._propertyInfo.DeclaringType);
        }
        /// <summary>
        /// Hashing only the name keeps equal wrappers, which always share a name, in one hash
        /// bucket.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
