/*
 * Wraps a framework ParameterInfo with its name, type and zero-based position, plus the attribute
 * caching of ACustomAttributeProvider.
 */
using System;
using System.Reflection;

namespace GARDETOR.Common.Core.Reflection
{
    /// <summary>
    /// Part of ReflectionRessource
    /// </summary>
    internal class ParameterInfo : ACustomAttributeProvider, IParameterInfo
    {
        private System.Reflection.ParameterInfo _parameterInfo;

        public ParameterInfo(System.Reflection.ParameterInfo parameterInfo) : base(parameterInfo) { _parameterInfo = parameterInfo; }

        public String Name { get { return _parameterInfo.Name; } }
        public Type ParameterType { get { return _parameterInfo.ParameterType; } }
        public Int32 Position { get { return _parameterInfo.Position; } }

        /// <summary>
        /// Equal when both are the same object or when name and wrapped parameter both match; the
        /// name test uses the string operator, so two null names count as equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (base.Equals(obj)) { return true; }
            ParameterInfo parameterInfo = (obj as ParameterInfo);
            if (parameterInfo == null) { return false; }
            if (Name != parameterInfo.Name) { return false; }
            if (!_parameterInfo.Equals(parameterInfo._parameterInfo)) { return false; }
            return true;
        }
        public override Int32 GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
