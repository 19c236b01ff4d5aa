/*
 * Wraps a framework MethodInfo, exposing its flags, a cached list of wrapped parameters and
 * equality based on name and wrapped method.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Reflection
{
    internal class MethodInfo : AMemberInfo, IMethodInfo
    {
        private System.Reflection.MethodInfo _methodInfo;

        public MethodInfo(System.Reflection.MethodInfo methodInfo) : base(methodInfo) { _methodInfo = methodInfo; }

        public Boolean IsAbstract { get { return _methodInfo.IsAbstract; } }
        /// <summary>
        /// GetBaseDefinition yields a virtual method's first declaration in the hierarchy: for
        /// Derived overriding Object.ToString it returns Object.ToString, whose declaring type
        /// differs, so this is true; a method introduced in its own class yields itself and false.
        /// </summary>
        public Boolean IsOverwritting { get { return _methodInfo.GetBaseDefinition().DeclaringType != _methodInfo.DeclaringType; } }
        public Boolean IsPrivate { get { return _methodInfo.IsPrivate; } }
        public Boolean IsPublic { get { return _methodInfo.IsPublic; } }

        List<IParameterInfo> _parameters;
        public IList<IParameterInfo> GetParameters()
        {
            if (_parameters == null)
            {
                _parameters = new List<IParameterInfo>();
                System.Reflection.ParameterInfo[] parameters = _methodInfo.GetParameters();
                foreach (System.Reflection.ParameterInfo parameterInfo in parameters) { _parameters.Add(new ParameterInfo(parameterInfo)); }
            }
            return _parameters;
        }

        /// <summary>
        /// base.Equals is reference equality, as no base class overrides it; otherwise name and
        /// wrapped method must both match. Hashing by name keeps equal objects together, overloads
        /// included.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (base.Equals(obj)) { return true; }
            MethodInfo methodInfo = (obj as MethodInfo);
            if (methodInfo == null) { return false; }
            if (!Name.Equals(methodInfo.Name)) { return false; }
            if (!_methodInfo.Equals(methodInfo._methodInfo)) { return false; }
            return true;
        }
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
