/*
 * Central reflection facade that looks up assemblies, types, methods and properties, reads
 * assembly metadata, classifies types as numeric, text, enum, array and similar, converts between
 * Type and TypeCodeGI, and creates objects and arrays at run time. The numeric helpers chain:
 * GetNumericType yields a NumericType, which GetNumericTypeUnified then takes to give a
 * NumericTypeUnified group. Property lookups take BindingFlagsGI, whose low bits match the values
 * of System.Reflection.BindingFlags.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Reflection
{
    public interface IReflectionManager
    {
        Assembly              GetAssembly(Type type);
        /// <summary>
        /// Returns the chosen AssemblyAttribute item as a string, so Version and Guid also come
        /// back as text.
        /// </summary>
        String                GetAssemblyAttribute(Assembly assembly, AssemblyAttribute attribute);
        IFilePath             GetAssemblyFilePath(Assembly assembly);
        Guid                  GetAssemblyGuid(Assembly assembly);
        IList<Object>         GetClassCustomAttributes(Type type, Type attributeType, Boolean inherit);
        ConstructorInfo       GetConstructorInfo(Type type, Type[] parameterTypes);
        DateTime              GetCreationTime(IPath fileSystemElement);
        Object                GetDefaultValue(Type type);
        Object                GetDefaultValueUnlikeNull(Type type);
        /// <summary>
        /// Generic form of GetDefaultValue for a type that is known at compile time.
        /// </summary>
        T                     GetDefaultValue<T>();
        Object                GetDBNullValue();
        Assembly              GetEntryAssembly();
        /// <summary>
        /// Entry assembly lookup limited to GARDETOR assemblies, unlike GetEntryAssembly.
        /// </summary>
        Assembly              GetEntryAssemblyGI();
        IEnumerable<Int32>    GetEnumValues(Type enumType);
        Assembly              GetExecutingAssembly();
        IEnumerable<Assembly> GetLoadedAssemblies();
        IMethodInfo           GetMethodInfo(Type type, String methodName, Type[] parameterTypes);
        /// <summary>
        /// Returns InvalidValue for types that are not numeric.
        /// </summary>
        NumericType           GetNumericType(Type type);
        NumericType           GetNumericType(TypeCodeGI typeCode);
        /// <summary>
        /// Groups a type into signed integer, unsigned integer or floating point, for example
        /// Int16 gives Signed.
        /// </summary>
        NumericTypeUnified    GetNumericTypeUnified(NumericType numericType);
        IProductInformation   GetProductInformation(Assembly assembly, String licenceInformation);
        /// <summary>
        /// bindingFlags defaults to default(BindingFlagsGI), which is None with the value 0, so a
        /// call made without flags passes no filter bits.
        /// </summary>
        IList<IPropertyInfo>  GetProperties(Type type, BindingFlagsGI bindingFlags = default);        
        IPropertyInfo         GetProperty(Type type, String propertyName);
        String                GetPublicKeyToken(Assembly assembly);
        IEnumerable<Assembly> GetSatelliteAssemblies(Assembly assembly);
        String                GetStackTrace(Int32 skipedStackCalls);
        Type                  GetType(String typeName);
        /// <summary>
        /// GetTypeCode is overloaded in both directions: this one maps a TypeCodeGI back to a Type,
        /// and the next maps a Type to its TypeCodeGI.
        /// </summary>
        Type                  GetTypeCode(TypeCodeGI typeCodeGI);
        TypeCodeGI            GetTypeCode(Type type);
        IEnumerable<Type>     GetTypes(Assembly assembly);
				Type                  GetElementType(Type objType);
				Type[]                GetGenericArguments(Type objectType);

        Boolean IsAuthorizedGIApplication { get; }

        /// <summary>
        /// Takes the type, its generic arguments, and constructor arguments as params, so the
        /// constructor arguments can be listed inline.
        /// </summary>
        object CreateGenericObject(Type objectType, Type[] genericArguments, params object[] constructorArguments);
        Array CreateArrayObject(Type arrayType, int arrayLength);
        Boolean ImplementsInterface(Type type, Type interfaceType);
        Boolean IsArray(Type type);
        Boolean IsAssemblyGI(Assembly assembly);
        Boolean IsCastable(Type type, Type castType);
        Boolean IsClass(Type type);
        Boolean IsDBNull(Object value);
        Boolean IsGuidNullOrEmpty(Guid value);
        Boolean IsTypeDecimal(Type type);
        Boolean IsTypeEnum(Type type);
        Boolean IsTypeEnumerable(Type type);
        Boolean IsTypeGeneric(Type type);
        Boolean IsTypeInteger(Type type);
        Boolean IsTypeNumeric(Type type);        
        /// <summary>
        /// Pairs such as IsTypeNumeric and IsTypeText accept either a Type or a TypeCodeGI.
        /// </summary>
        Boolean IsTypeNumeric(TypeCodeGI typeCode);
        Boolean IsTypeText(Type type);
        Boolean IsTypeText(TypeCodeGI typeCode);
        /// <summary>
        /// Loads an assembly from an IFilePath rather than from an assembly name.
        /// </summary>
        Assembly LoadAssembly(IFilePath assemblyFilePath);
    }
}
