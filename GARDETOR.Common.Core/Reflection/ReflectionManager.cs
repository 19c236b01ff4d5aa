/*
 * Answers reflection and type questions for the rest of the framework, mostly by memoizing
 * System.Reflection results. Most lookups follow one pattern: they build a key from the arguments
 * (an EnumerableKey when there are several, otherwise the type, assembly or name itself), try the
 * matching cache, and on a miss compute the value, store it and return it, so null and false
 * results are stored as well. Type classification runs through GetTypeCode, which maps System
 * types onto TypeCodeGI values that GetNumericType and the IsType helpers then interpret.
 * GetProperties splits a BindingFlagsGI value into a System half and a GARDETOR half using the two
 * mask constants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Core.Security;



namespace GARDETOR.Common.Core.Reflection
{
  /// <summary>
  /// Implementierung des Interface <see cref="IReflectionManager"/>.
  /// </summary>
  internal class ReflectionManager : IReflectionManager
  {
    #region Fields

    /// <summary>
    /// Only ImplementsInterface reads this; until it reports Initialized, that method answers
    /// false.
    /// </summary>
    IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;
    /// <summary>
    /// There is one cache per lookup; multi-argument lookups use an EnumerableKey built from all
    /// arguments, so each distinct argument combination gets its own entry.
    /// </summary>
    private Cache<EnumerableKey, string> _assemblyAttributeCache = new Cache<EnumerableKey, string>();
    private Cache<Assembly, IFilePath> _assemblyFilePathCache = new Cache<Assembly, IFilePath>();
    private Cache<Assembly, Guid> _assemblyGuidCache = new Cache<Assembly, Guid>();
    private Cache<EnumerableKey, List<object>> _classCustomAttributeCache = new Cache<EnumerableKey, List<object>>();
    private Cache<EnumerableKey, ConstructorInfo> _constructorInfoCache = new Cache<EnumerableKey, ConstructorInfo>();
    private Cache<Type, IEnumerable<int>> _enumValueCache = new Cache<Type, IEnumerable<int>>();
    private Cache<EnumerableKey, IMethodInfo> _methodInfoCache = new Cache<EnumerableKey, IMethodInfo>();
    private Cache<Assembly, IEnumerable<Type>> _typesCache = new Cache<Assembly, IEnumerable<Type>>();
    private Cache<Type, Type[]> _genericArgumentCache = new Cache<Type, Type[]>();
    private Cache<Type, Type> _elementTypeCache = new Cache<Type, Type>();
    private Cache<EnumerableKey, bool> _implementsInterfaceCache = new Cache<EnumerableKey, bool>();
    private Cache<EnumerableKey, IList<IPropertyInfo>> _propertiesCache = new Cache<EnumerableKey, IList<IPropertyInfo>>();
    private Cache<EnumerableKey, IPropertyInfo> _propertyCache = new Cache<EnumerableKey, IPropertyInfo>();
    private Cache<EnumerableKey, bool> _isCastableCache = new Cache<EnumerableKey, bool>();
    private Cache<string, Type> _typeCache = new Cache<string, Type>();

    /// <summary>
    /// The low 25 bits of a BindingFlagsGI value (mask 0x01FFFFFF) are passed on to
    /// System.Reflection as BindingFlags in GetProperties.
    /// </summary>
    private const int BindingFlagsSystemFlagsMask = 33554431; // 0b0000 0001 1111 1111 1111 1111 1111 1111;
    /// <summary>
    /// Bits 25 to 30 (mask 0x7E000000) hold the GARDETOR-only flags that GetProperties applies
    /// itself after the System lookup.
    /// </summary>
    private const int BindingFlagsGIFlagsMask = 2113929216; // 0b0111 1110 0000 0000 0000 0000 0000 0000;
    /// <summary>
    /// Null until IsAuthorizedGIApplication first runs, then holds its answer for the life of the
    /// instance.
    /// </summary>
    private bool? _isAuthorizedGIApplication;
    /// <summary>
    /// Resolved once here so that GetTypeCode can treat the runtime's concrete Type class like Type
    /// itself.
    /// </summary>
    private Type _typeSystemRuntimeType;

    #endregion Fields

    public ReflectionManager()
    {
      // Goes through the cached GetType, so this name is also stored in _typeCache.
      _typeSystemRuntimeType = GetType("System.RuntimeType");
    }

    #region IReflectionManager Members
    public Assembly GetAssembly(Type type)
    {
      return type.Assembly;
    }

    public string GetAssemblyAttribute(Assembly assembly, AssemblyAttribute attribute)
    {
      string value;
      // The assembly and the attribute together form the key, so each attribute of each assembly
      // is read only once.
      EnumerableKey key = new EnumerableKey(new List<object> { assembly, attribute });
      if (!_assemblyAttributeCache.GetItem(key, out value))
      {        
        value = ReflectionHelper.GetAssemblyAttribute(assembly, attribute);
        _assemblyAttributeCache.SetItem(key, value);
      }
      return value;
    }

    public IFilePath GetAssemblyFilePath(Assembly assembly)
    {
      IFilePath value;
      if (!_assemblyFilePathCache.GetItem(assembly, out value))
      {
        // Turns the path string from ReflectionHelper into an IFilePath once per assembly.
        value = GARDETOR.Global.Core.FileSystem.PathFactory.CreateFilePath(ReflectionHelper.GetAssemblyPath(assembly));
        _assemblyFilePathCache.SetItem(assembly, value);
      }
      return value;
    }

    public Guid GetAssemblyGuid(Assembly assembly)
    {
      Guid value;
      if (!_assemblyGuidCache.GetItem(assembly, out value))
      {        
        string valueString = ReflectionHelper.GetAssemblyAttribute(assembly, AssemblyAttribute.Guid);
        // The Guid constructor throws when the attribute string is not in GUID format; nothing is
        // cached then, so the next call tries again.
        value = new Guid(valueString);
        _assemblyGuidCache.SetItem(assembly, value);
      }
      return value;
    }

    public IList<object> GetClassCustomAttributes(Type type, Type attributeType, bool inherit)
    {
      List<object> value;
      // inherit is part of the key because the inherited and declared-only attribute sets can
      // differ.
      EnumerableKey key = new EnumerableKey(new List<object> { type, attributeType, inherit });
      if (!_classCustomAttributeCache.GetItem(key, out value))
      {
        value = new List<object>();
        // A null attributeType means every custom attribute of the class is collected.
        if (attributeType == null)
        {
          value.AddRange(type.GetCustomAttributes(inherit));
        }
        else
        {
          value.AddRange(type.GetCustomAttributes(attributeType, inherit));
        }
        _classCustomAttributeCache.SetItem(key, value);
      }
      // The cached list itself is returned, so a change made by a caller is seen by later calls
      // with the same arguments.
      return value;
    }

    public ConstructorInfo GetConstructorInfo(Type type, Type[] parameterTypes)
    {
      ConstructorInfo value;
      // The key is built from parameterTypes before null is replaced below.
      EnumerableKey key = new EnumerableKey(new List<object> { type, new EnumerableKey(parameterTypes) });
      if (!_constructorInfoCache.GetItem(key, out value))
      {
        if (parameterTypes == null)
        {
          // Null is treated as a request for the parameterless constructor.
          parameterTypes = Type.EmptyTypes;
        }
        // GetConstructor returns null when no public constructor matches, and that null is cached
        // as well.
        value = type.GetConstructor(parameterTypes);
        _constructorInfoCache.SetItem(key, value);
      }
      return value;
    }

    public DateTime GetCreationTime(IPath fileSystemElement)
    {
      // A path that does not exist yields DateTime.MinValue rather than an exception.
      if (!fileSystemElement.IsExisting)
      {
        return DateTime.MinValue;
      }
      else if (fileSystemElement.IsDirectory)
      {
        return Directory.GetCreationTime(fileSystemElement.RawPathCorrected);
      }
      else if (fileSystemElement.IsFile)
      {
        return File.GetCreationTime(fileSystemElement.RawPathCorrected);
      }
      else if (fileSystemElement.IsUndefined)
      {
        // For an undefined element the file query is tried first and the directory query second,
        // and each swallows its exceptions.
        try
        {
          return File.GetCreationTime(fileSystemElement.RawPathCorrected);
        }
        catch { }
        try
        {
          return Directory.GetCreationTime(fileSystemElement.RawPathCorrected);
        }
        catch { }
      }

      // Reached when none of the kinds applies or when both fallbacks threw.
      throw new NotImplementedException();
    }

    public object GetDefaultValue(Type type)
    {
      // Reference types, string included, default to null.
      if (!type.IsValueType)
      {
        return null;
      }
      // For a value type, creating an instance yields its zero value, boxed; for example 0 for int
      // or false for bool.
      return Activator.CreateInstance(type);
    }

    public T GetDefaultValue<T>()
    {
      // Unlike default(T), string yields an empty string instead of null.
      if (typeof(T) == typeof(string))
      {
        return (T)(object)string.Empty;
      }
      return default(T);
    }

    public object GetDefaultValueUnlikeNull(Type type)
    {
      object value = GetDefaultValue(type);
      if (value != null)
      {
        return value;
      }

      // string is the only reference type with a non-null fallback; any other reference type
      // throws below.
      if (type == typeof(string))
      {
        return String.Empty;
      }

      throw new NotImplementedException();
    }

    public object GetDBNullValue()
    {
      return DBNull.Value;
    }

    public Assembly GetEntryAssembly()
    {
      return ReflectionHelper.GetEntryAssembly();
    }
    /// <summary>
    /// Ermittelt den Entry <see cref="Assembly"/> der aktuell laufenden GARDETOR Applikation.
    /// </summary>
    public Assembly GetEntryAssemblyGI()
    {
      // false is passed here, while IsAuthorizedGIApplication passes true to the same helper.
      return ReflectionHelper.GetEntryAssemblyGI(false);
    }

    public bool IsAuthorizedGIApplication
    {
      get
      {
        if (!_isAuthorizedGIApplication.HasValue)
        {
          // Set to false first, so a null result from the helper is also remembered and the helper
          // is consulted only once per instance.
          _isAuthorizedGIApplication = false;
          if (ReflectionHelper.GetEntryAssemblyGI(true) != null)
          {
            _isAuthorizedGIApplication = true;
          }
        }
        return _isAuthorizedGIApplication.Value;
      }
    }

    public IEnumerable<int> GetEnumValues(Type enumType)
    {
      IEnumerable<int> enumValues;
      if (!_enumValueCache.GetItem(enumType, out enumValues))
      {
        // Checked only on a cache miss; a non-enum type throws every time because nothing is
        // stored for it.
        if (enumType.BaseType != typeof(Enum))
        {
          throw new ArgumentException("enumType parameter is not a System.Enum");
        }

        // The public static fields of an enum are its named members; for example, enum { A = 1, B
        // = 4 } gives the values 1 and 4.
        FieldInfo[] fieldsFromEnum = enumType.GetFields(BindingFlags.Static | BindingFlags.Public);

        int[] values = new int[fieldsFromEnum.Length];
        // A member outside the int range, such as a long member of 3000000000, makes
        // Convert.ToInt32 throw OverflowException, and nothing is cached.
        for (int i = 0; i < fieldsFromEnum.Length; i++)
        {
          // Converted rather than unboxed, so enums whose underlying type is not int, such as
          // long or byte, are accepted.
          values[i] = Convert.ToInt32(fieldsFromEnum[i].GetValue(null));
        }
        enumValues = values;
        _enumValueCache.SetItem(enumType, enumValues);
      }
      return enumValues;
    }

    public Assembly GetExecutingAssembly()
    {
      // GetCallingAssembly is evaluated inside this method, so it reports the assembly whose code
      // called GetExecutingAssembly.
      return Assembly.GetCallingAssembly();
    }

    public IEnumerable<Assembly> GetLoadedAssemblies()
    {
      return ReflectionHelper.LoadedAssemblies;
    }

    public IMethodInfo GetMethodInfo(Type type, string methodName, Type[] parameterTypes)
    {
      IMethodInfo methodInfo;
      // The method name and the parameter types are both part of the key, so overloads are cached
      // separately.
      EnumerableKey key = new EnumerableKey(new List<object> { type, methodName, new EnumerableKey(parameterTypes) });
      if (!_methodInfoCache.GetItem(key, out methodInfo))
      {
        if (parameterTypes == null)
        {
          parameterTypes = Type.EmptyTypes;
        }
        // GetMethod with a type array searches public methods whose parameter types match exactly.
        System.Reflection.MethodInfo internalMethodInfo = type.GetMethod(methodName, parameterTypes);
        if (internalMethodInfo == null)
        {
          // A missing method is cached as null, so repeated misses do not search again.
          methodInfo = null;
        }
        else
        {
          // A method that is found is returned wrapped in
          // GARDETOR.Common.Core.Reflection.MethodInfo.
          methodInfo = new GARDETOR.Common.Core.Reflection.MethodInfo(internalMethodInfo);
        }
        _methodInfoCache.SetItem(key, methodInfo);
      }

      return methodInfo;
    }

    public NumericType GetNumericType(Type type)
    {
      // Goes through the TypeCodeGI mapping, so any type that GetTypeCode maps to Object, such as
      // IntPtr, ends up as InvalidValue.
      return GetNumericType(GetTypeCode(type));
    }

    public NumericType GetNumericType(TypeCodeGI typeCode)
    {
      switch (typeCode)
      {
        case TypeCodeGI.SByte:
          return NumericType.SByte;
        case TypeCodeGI.SingleFloat:
          return NumericType.Single;
        case TypeCodeGI.Int16:
          return NumericType.Int16;
        case TypeCodeGI.Int32:
          return NumericType.Int32;
        case TypeCodeGI.Int64:
          return NumericType.Int64;
        case TypeCodeGI.Byte:
          return NumericType.Byte;
        case TypeCodeGI.UInt16:
          return NumericType.UInt16;
        case TypeCodeGI.UInt32:
          return NumericType.UInt32;
        case TypeCodeGI.UInt64:
          return NumericType.UInt64;
        case TypeCodeGI.Double:
          return NumericType.Double;
        case TypeCodeGI.Decimal:
          return NumericType.Decimal;
      }
      // Codes that are not numeric, such as Boolean, Char or String, give InvalidValue.
      return NumericType.InvalidValue;
    }

    public NumericTypeUnified GetNumericTypeUnified(NumericType numericType)
    {
      switch (numericType)
      {
        case NumericType.Int16:
        case NumericType.Int32:
        case NumericType.Int64:
        case NumericType.SByte:
          return NumericTypeUnified.Signed;
        case NumericType.UInt16:
        case NumericType.UInt32:
        case NumericType.UInt64:
        case NumericType.Byte:
          return NumericTypeUnified.Unsigned;
        // Decimal counts as FloatingPoint together with Single and Double.
        case NumericType.Single:
        case NumericType.Decimal:
        case NumericType.Double:
          return NumericTypeUnified.FloatingPoint;
      }
      // InvalidValue and any unlisted value map to InvalidValue.
      return NumericTypeUnified.InvalidValue;
    }

    public string GetPublicKeyToken(Assembly assembly)
    {
      return ReflectionHelper.GetPublicKeyToken(assembly);
    }

    public IEnumerable<Assembly> GetSatelliteAssemblies(Assembly assembly)
    {
      return ReflectionHelper.GetSatelliteAssemblies(assembly);
    }

    public string GetStackTrace(int skipedStackCalls)
    {
      // One frame is always added so that this method's own frame is left out; with 0, the trace
      // starts at the caller. true requests file and line information where symbols are available.
      return new System.Diagnostics.StackTrace(1 + skipedStackCalls, true).ToString();
    }

    /// <summary>
    /// Maps a TypeCodeGI back to the System type it stands for; Enum gives System.Enum itself, not
    /// a concrete enum.
    /// </summary>
    public Type GetTypeCode(TypeCodeGI typeCodeGI)
    {
      switch (typeCodeGI)
      {
        case TypeCodeGI.DBNull:
          return typeof(DBNull);
        case TypeCodeGI.Boolean:
          return typeof(Boolean);
        case TypeCodeGI.Char:
          return typeof(Char);
        case TypeCodeGI.SByte:
          return typeof(SByte);
        case TypeCodeGI.Byte:
          return typeof(Byte);
        case TypeCodeGI.Int16:
          return typeof(Int16);
        case TypeCodeGI.UInt16:
          return typeof(UInt16);
        case TypeCodeGI.Int32:
          return typeof(Int32);
        case TypeCodeGI.UInt32:
          return typeof(UInt32);
        case TypeCodeGI.Int64:
          return typeof(Int64);
        case TypeCodeGI.UInt64:
          return typeof(UInt64);
        case TypeCodeGI.SingleFloat:
          return typeof(Single);
        case TypeCodeGI.Double:
          return typeof(Double);
        case TypeCodeGI.Decimal:
          return typeof(Decimal);
        case TypeCodeGI.DateTime:
          return typeof(DateTime);
        case TypeCodeGI.String:
          return typeof(String);
        case TypeCodeGI.Enum:
          return typeof(Enum);
        case TypeCodeGI.FilePath:
          return typeof(IFilePath);
        case TypeCodeGI.DirectoryPath:
          return typeof(IDirectoryPath);
        case TypeCodeGI.Path:
          return typeof(IPath);
        case TypeCodeGI.Type:
          return typeof(Type);
        case TypeCodeGI.CultureInfo:
          return typeof(CultureInfo);
        case TypeCodeGI.Guid:
          return typeof(Guid);
        case TypeCodeGI.Object:
          return typeof(Object);
        case TypeCodeGI.Null:
        default:
          // Null and any unmapped code have no System type and throw.
          throw new NotImplementedException();
      }
    }

    public TypeCodeGI GetTypeCode(Type type)
    {
      // The checks run in order and the first exact match wins; only exact types match, so for
      // example int? is not Int32 and falls through to Object.
      if (type.Equals(typeof(Boolean)))
      {
        return TypeCodeGI.Boolean;
      }
      else if (type.Equals(typeof(Char)))
      {
        return TypeCodeGI.Char;
      }
      else if (type.Equals(typeof(SByte)))
      {
        return TypeCodeGI.SByte;
      }
      else if (type.Equals(typeof(Byte)))
      {
        return TypeCodeGI.Byte;
      }
      else if (type.Equals(typeof(Int16)))
      {
        return TypeCodeGI.Int16;
      }
      else if (type.Equals(typeof(Int32)))
      {
        return TypeCodeGI.Int32;
      }
      else if (type.Equals(typeof(Int64)))
      {
        return TypeCodeGI.Int64;
      }
      else if (type.Equals(typeof(UInt16)))
      {
        return TypeCodeGI.UInt16;
      }
      else if (type.Equals(typeof(UInt32)))
      {
        return TypeCodeGI.UInt32;
      }
      else if (type.Equals(typeof(UInt64)))
      {
        return TypeCodeGI.UInt64;
      }
      else if (type.Equals(typeof(Single)))
      {
        return TypeCodeGI.SingleFloat;
      }
      else if (type.Equals(typeof(Decimal)))
      {
        return TypeCodeGI.Decimal;
      }
      else if (type.Equals(typeof(Double)))
      {
        return TypeCodeGI.Double;
      }
      else if (type.Equals(typeof(DateTime)))
      {
        return TypeCodeGI.DateTime;
      }
      else if (type.Equals(typeof(String)))
      {
        return TypeCodeGI.String;
      }
      else if (type.Equals(typeof(DBNull)))
      {
        return TypeCodeGI.DBNull;
      }
      else if (type.Equals(typeof(IFilePath)))
      {
        return TypeCodeGI.FilePath;
      }
      else if (type.Equals(typeof(IDirectoryPath)))
      {
        return TypeCodeGI.DirectoryPath;
      }
      else if (type.Equals(typeof(IPath)))
      {
        return TypeCodeGI.Path;
      }
      else if ((type.Equals(typeof(Type))) || (type.Equals(_typeSystemRuntimeType)))
      {
        return TypeCodeGI.Type;
      }
      // Any type deriving directly from System.Enum is reported as Enum, whatever its underlying
      // type.
      if (IsTypeEnum(type))
      {
        return TypeCodeGI.Enum;
      }
      else if (type.Equals(typeof(CultureInfo)))
      {
        return TypeCodeGI.CultureInfo;
      }
      else if (type.Equals(typeof(Guid)))
      {
        return TypeCodeGI.Guid;
      }
      // Everything unmatched, including classes, arrays and other structs, falls back to Object.
      return TypeCodeGI.Object;
    }

    public IEnumerable<Type> GetTypes(Assembly assembly)
    {
      IEnumerable<Type> types;
      if (!_typesCache.GetItem(assembly, out types))
      {
        // Assembly.GetTypes throws ReflectionTypeLoadException when some types cannot be loaded,
        // and nothing is cached in that case.
        types = assembly.GetTypes();
        _typesCache.SetItem(assembly, types);
      }
      return types;
    }

    public Type[] GetGenericArguments(Type objectType)
    {
      Type[] value;
      if (!_genericArgumentCache.GetItem(objectType, out value))
      {
        // For a non-generic type this is an empty array, which is cached like any other result.
        value = objectType.GetGenericArguments();
        _genericArgumentCache.SetItem(objectType, value);
      }
      return value;
    }

    public Type[] GetGenericArguments(string typeRepresentation)
    {
      // The name is resolved through the cached GetType before its arguments are read.
      return GetGenericArguments(GetType(typeRepresentation));
    }

    public Type GetElementType(Type objType)
    {
      Type value;
      if (!_elementTypeCache.GetItem(objType, out value))
      {
        // Types that are not arrays, pointers or by-ref types give null, which is cached as well.
        value = objType.GetElementType();
        _elementTypeCache.SetItem(objType, value);
      }
      return value;
    }

    public object CreateGenericObject(Type objectType, Type[] genericArguments, params object[] constructorArguments)
    {
      // Only the generic definition of objectType is used, so List<int> with [string] creates a
      // List<string>; a non-generic objectType makes GetGenericTypeDefinition throw.
      Type type = objectType.GetGenericTypeDefinition().MakeGenericType(genericArguments);
      return Activator.CreateInstance(type, constructorArguments);
    }

    public Array CreateArrayObject(Type arrayType, int arrayLength)
    {
      // Array types have a constructor that takes the length, so typeof(int[]) with 3 gives a new
      // int[3] filled with zeros.
      return (Array)Activator.CreateInstance(arrayType, arrayLength);
    }

    public bool ImplementsInterface(Type type, Type interfaceType)
    {
      bool isImplemented;
      EnumerableKey key = new EnumerableKey(new List<object> { type, interfaceType });
      if (!_implementsInterfaceCache.GetItem(key, out isImplemented))
      {
        // These early returns skip SetItem, so a false given before initialization or for a null
        // argument is not remembered, and the question is evaluated again next time.
        if (!_authorizationManager.Initialized)
        {
          return false;
        }

        if (type == null)
        {
          return false;
        }

        if (interfaceType == null)
        {
          return false;
        }

        // Only interface types are accepted; a class or struct throws instead of being compared.
        if (!interfaceType.IsInterface)
        {
          throw new Exception("Der übergebene Typ ist kein Interface.");
        }

        // IsAssignableFrom also covers interfaces implemented by base classes and interfaces
        // inherited by other interfaces.
        isImplemented = interfaceType.IsAssignableFrom(type);
        _implementsInterfaceCache.SetItem(key, isImplemented);
      }
      return isImplemented;
    }

    public bool IsClass(Type type)
    {
      return type.IsClass;
    }

    public bool IsDBNull(object value)
    {
      return value is DBNull;
    }

    public bool IsTypeDecimal(Type type)
    {
      // True for the three non-integral built-in numeric types: Decimal, Single and Double.
      if (type.Equals(typeof(Decimal)) ||
          type.Equals(typeof(Single)) ||
          type.Equals(typeof(Double)))
      {
        return true;
      }
      return false;
    }

    public bool IsTypeEnum(Type type)
    {
      return type.BaseType == typeof(Enum);
    }

    public bool IsTypeEnumerable(Type type)
    {
      return ListHelper.IsEnumerable(type);
    }

    public bool IsTypeGeneric(Type type)
    {
      return type.IsGenericType;
    }

    public bool IsTypeInteger(Type type)
    {
      // IntPtr and UIntPtr count as integers here, whereas GetTypeCode maps them to Object.
      if (type.Equals(typeof(Byte)) ||
          type.Equals(typeof(SByte)) ||
          type.Equals(typeof(UInt16)) ||
          type.Equals(typeof(Int16)) ||
          type.Equals(typeof(UInt32)) ||
          type.Equals(typeof(Int32)) ||
          type.Equals(typeof(UInt64)) ||
          type.Equals(typeof(Int64)) ||
          type.Equals(typeof(UIntPtr)) ||
          type.Equals(typeof(IntPtr)))
      {
        return true;
      }
      return false;
    }

    public bool IsTypeNumeric(Type type)
    {
      // Char and Boolean are not counted as numeric.
      return IsTypeInteger(type) || IsTypeDecimal(type);
    }

    public bool IsTypeNumeric(TypeCodeGI typeCode)
    {
      // Accepts the same codes that GetNumericType maps to a NumericType.
      switch (typeCode)
      {
        case TypeCodeGI.SByte:
        case TypeCodeGI.Byte:
        case TypeCodeGI.Int16:
        case TypeCodeGI.UInt16:
        case TypeCodeGI.Int32:
        case TypeCodeGI.UInt32:
        case TypeCodeGI.Int64:
        case TypeCodeGI.UInt64:
        case TypeCodeGI.SingleFloat:
        case TypeCodeGI.Double:
        case TypeCodeGI.Decimal:
          return true;
        default:
          return false;
      }
    }

    public bool IsTypeText(Type type)
    {
      // Char counts as text, just like String.
      if (type.Equals(typeof(String)) ||
          type.Equals(typeof(Char)))
      {
        return true;
      }
      return false;
    }

    public bool IsTypeText(TypeCodeGI typeCode)
    {
      switch (typeCode)
      {
        case TypeCodeGI.Char:
        case TypeCodeGI.String:
          return true;
        default:
          return false;
      }
    }

    public Assembly LoadAssembly(IFilePath assemblyFilePath)
    {
      // Loads by file location, using the corrected raw path of the IFilePath.
      return Assembly.LoadFrom(assemblyFilePath.RawPathCorrected);
    }

    public IProductInformation GetProductInformation(Assembly assembly, string licenceInformation)
    {
      // Each attribute read goes through GetAssemblyAttribute, so repeated calls reuse the cached
      // strings.
      string productName = GetAssemblyAttribute(assembly, AssemblyAttribute.Product);
      string productCompany = GetAssemblyAttribute(assembly, AssemblyAttribute.Company);
      // Version.Parse throws when the Version attribute is not a dotted version string such as
      // 1.2.3.4.
      Version productVersion = Version.Parse(GetAssemblyAttribute(assembly, AssemblyAttribute.Version));
      string productCopyright = GetAssemblyAttribute(assembly, AssemblyAttribute.Copyright);
      return new ProductInformation(productName, productCompany, productVersion, productCopyright, licenceInformation);
    }

    public IList<IPropertyInfo> GetProperties(Type type, BindingFlagsGI bindingFlags)
    {
      // Das BindingFlagsGI gibt es in Bool und in Exklusiv Ausführung. Die Exklusiven Flags Binden von den booleschen Flags.
      // Das Verhalten und das ergebnis nicht zu vergessen mit dem System.Reflection.BindingFlags abstimmen.

      EnumerableKey key = new EnumerableKey(new List<object> { type, bindingFlags });
      IList<IPropertyInfo> propertiesList;
      if (!_propertiesCache.GetItem(key, out propertiesList))
      {
        propertiesList = new List<IPropertyInfo>();
        // For example, a value with Public | Instance and one bit from 25 to 30 splits into Public
        // | Instance for the System lookup and that single upper bit for the filter below.
        BindingFlagsGI bindingFlagsSystem = (Enum.ToObject(typeof(BindingFlagsGI), ((int)bindingFlags & BindingFlagsSystemFlagsMask)) as BindingFlagsGI?) ?? default(BindingFlagsGI);
        // Zero in this half means no GARDETOR filter, so every property found is returned.
        BindingFlagsGI bindingFlagsGI = (Enum.ToObject(typeof(BindingFlagsGI), ((int)bindingFlags & BindingFlagsGIFlagsMask)) as BindingFlagsGI?) ?? default(BindingFlagsGI);
        System.Reflection.PropertyInfo[] propertyInfos = null;
        // Without any System flags, the parameterless GetProperties returns the public instance
        // and static properties.
        if (bindingFlagsSystem == 0)
        {
          propertyInfos = type.GetProperties();
        }
        else
        {
          propertyInfos = type.GetProperties((BindingFlags)bindingFlagsSystem);
        }
        if (bindingFlagsGI == 0)
        {
          foreach (var propertyInfo in propertyInfos)
          {
            propertiesList.Add(new PropertyInfo(propertyInfo));
          }
        }
        else
        {
          bool excludeIndexers = (bindingFlagsGI & BindingFlagsGI.ExcludeIndexers) == BindingFlagsGI.ExcludeIndexers;
          bool justIndexers = (bindingFlagsGI & BindingFlagsGI.JustIndexers) == BindingFlagsGI.JustIndexers;
          // The two indexer flags exclude each other; if both are set, the method throws before
          // any property is kept.
          if (excludeIndexers && justIndexers)
          {
            throw new ArgumentException("BindingFlagsGI haben nicht erlaubte Kombination excludeIndexers und justIndexers sind beide true.");
          }
          foreach (var propertyInfo in propertyInfos)
          {
            // A property with index parameters is an indexer; for example, this[int] has a count
            // of 1.
            int parameterCount = propertyInfo.GetIndexParameters().Length;
            if (excludeIndexers && parameterCount > 0)
            {
              continue;
            }
            if (justIndexers && parameterCount == 0)
            {
              continue;
            }
            propertiesList.Add(new PropertyInfo(propertyInfo));
          }
        }
        // The filtered list is cached per type and full flag value, and the same list instance is
        // returned to every caller.
        _propertiesCache.SetItem(key, propertiesList);
      }
      return propertiesList;
    }

    public IPropertyInfo GetProperty(Type type, string propertyName)
    {
      IPropertyInfo propertyInfo;
      EnumerableKey key = new EnumerableKey(new List<object> { type, propertyName });
      if (!_propertyCache.GetItem(key, out propertyInfo))
      {
        // type.GetProperty throws AmbiguousMatchException when several properties share the name,
        // for example overloaded indexers.
        propertyInfo = new PropertyInfo(type.GetProperty(propertyName));
        _propertyCache.SetItem(key, propertyInfo);
      }
      return propertyInfo;
    }

    public bool IsArray(Type type)
    {
      return type.IsArray;
    }

    public bool IsAssemblyGI(Assembly assembly)
    {
      // false is passed here, as in GetEntryAssemblyGI.
      return ReflectionHelper.IsAssemblyGI(assembly, false);
    }

    public bool IsCastable(Type type, Type castType)
    {
      bool isCastable;
      EnumerableKey key = new EnumerableKey(new List<object> { type, castType });
      if (!_isCastableCache.GetItem(key, out isCastable))
      {
        // The equality shortcut skips IsAssignableFrom for identical types.
        if (type.Equals(castType))
        {
          isCastable = true;
        }
        else
        {
          // Only assignment compatibility counts, not numeric conversions: int to long gives
          // false, while string to object gives true.
          isCastable = castType.IsAssignableFrom(type);
        }
        _isCastableCache.SetItem(key, isCastable);
      }
      return isCastable;
    }

    public bool IsGuidNullOrEmpty(Guid value)
    {
      // A Guid is a value type and cannot be null, so only Guid.Empty yields true.
      return value.Equals(Guid.Empty);
    }

    public Type GetType(string typeName)
    {
      Type type;
      if (!_typeCache.GetItem(typeName, out type))
      {
        // A name that is not assembly-qualified is looked up in this assembly and the core
        // library; null for an unknown name is cached too.
        type = Type.GetType(typeName);
        _typeCache.SetItem(typeName, type);
      }
      return type;
    }

    #endregion IReflectionManager Members
  }

}
