/*
 * Converts boxed numeric values to one of three widened forms: signed integers to long, unsigned
 * integers to ulong, and floating point and decimal values to double. The exact numeric type of
 * the first value seen is cached in thread-static fields, and later calls on the same thread reuse
 * it until a caller asks for re-initialization or calls ResetInitialization. The private ConvertTo
 * methods unbox by that cached type. When it does not fit the value, the unboxing throws, the
 * cache is reset and the call is repeated with the type taken from the value itself.
 */
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Core.Conversion
{
  /// <summary>
  /// This class helps with the conversion of numeric types between different precisions
  /// </summary>
  public static class NumericConversionHelper
  {
    /// <summary>
    /// Static state holding the source type after the first conversion; it is shared across all
    /// callers on the same thread, and each thread keeps its own copy.
    /// </summary>
    [System.ThreadStatic]
    private static NumericTypeUnified _unifiedType;
    /// <summary>
    /// Exact numeric type of the cached source; the private ConvertTo methods unbox by this value,
    /// not by the object's runtime type.
    /// </summary>
    [System.ThreadStatic]
    private static NumericType _sourceValueType;
    /// <summary>
    /// False until InitializeNumericType runs on this thread, and false again after
    /// ResetInitialization; while it is true, the cached types are reused.
    /// </summary>
    [System.ThreadStatic]
    private static bool _valueTypeInitialized;

    public static bool IsNumericType(
      System.Type type
      )
    {
      return
        Global.Core.Reflection.ReflectionManager.GetNumericType(
            type
            )
          !=
        NumericType.InvalidValue;
    }

    public static NumericType GetNumericType(
      System.Type type
      )
    {
      return
        Global.Core.Reflection.ReflectionManager.GetNumericType(
          type
          );
    }

    public static NumericTypeUnified GetUnifiedNumericType(
      System.Type type
      )
    {
      return
        Global.Core.Reflection.ReflectionManager.GetNumericTypeUnified(
            GetNumericType(
                type
                )
            );
    }

    /// <summary>
    /// Groups the eleven numeric types into signed, unsigned and floating point; any other value,
    /// including InvalidValue, maps to InvalidValue.
    /// </summary>
    public static NumericTypeUnified GetUnifiedNumericType(
      NumericType numericType
      )
    {
      switch (numericType)
      {
        case NumericType.SByte:
        case NumericType.Int16:
        case NumericType.Int32:
        case NumericType.Int64:
          return
            NumericTypeUnified.Signed;
        case NumericType.Byte:
        case NumericType.UInt16:
        case NumericType.UInt32:
        case NumericType.UInt64:
          return
            NumericTypeUnified.Unsigned;
        case NumericType.Single:
        case NumericType.Double:
        case NumericType.Decimal:
          return
            NumericTypeUnified.FloatingPoint;
      }

      return
        NumericTypeUnified.InvalidValue;
    }

    /// <summary>
    /// Forces the next conversion on this thread to look up the type again from its argument.
    /// </summary>
    public static void ResetInitialization()
    {
      _valueTypeInitialized = false;
    }

    /// <summary>
    /// Looks up the type only on the first call after a reset; later calls return the cached
    /// unified type and ignore obj's actual type. The caller must exclude null beforehand, since
    /// obj.GetType() is called.
    /// </summary>
    private static NumericTypeUnified InitializeNumericType(
      object obj
      )
    {
      if (_valueTypeInitialized)
      {
        return _unifiedType;
      }

      _valueTypeInitialized = true;
      _sourceValueType = GetNumericType(
        obj.GetType()
        );
      _unifiedType = GetUnifiedNumericType(
        _sourceValueType
        );

      return _unifiedType;
    }

    public static object ConvertToUnifiedType(
      object obj,
      bool doTypeInitialization
    )
    {
      NumericTypeUnified numericTypeUnified = NumericTypeUnified.InvalidValue;
      return
         ConvertToUnifiedType(
             obj,
             doTypeInitialization,
             out numericTypeUnified
             );
    }

    /// <summary>
    /// Returns a boxed long, ulong or double, or obj unchanged when its type is not numeric; null
    /// yields null with InvalidValue in the out parameter.
    /// </summary>
    public static object ConvertToUnifiedType(
      object obj,
      bool doTypeInitialization,
      out NumericTypeUnified numericTypeUnified
      )
    {
      numericTypeUnified = NumericTypeUnified.InvalidValue;
      if (obj == null)
      {
        return null;
      }

      if (doTypeInitialization)
      {
        ResetInitialization();
      }

      numericTypeUnified = InitializeNumericType(obj);
      bool exceptionRecalling = false;
      try
      {
        switch (_unifiedType)
        {
          case NumericTypeUnified.Signed:
            return ConvertToInt64(obj);
          case NumericTypeUnified.Unsigned:
            return ConvertToUInt64(obj);
          case NumericTypeUnified.FloatingPoint:
            return ConvertToDouble(obj);
        }

        // do not convert obj to unified type
        return obj;
      }
      catch
      {
        // Example: Int32 is cached from an earlier call and obj is a boxed short; (int)obj throws
        // InvalidCastException, the cache is reset, and the repeated call derives Int16 and
        // returns the value as long.
        if (exceptionRecalling)
        {
          throw;
        }
        exceptionRecalling = true;
        ResetInitialization();
        return ConvertToUnifiedType(
          obj,
          doTypeInitialization,
          out numericTypeUnified
          );
      }
    }

    /// <summary>
    /// Handles types the same way as ConvertToUnifiedType but widens every supported type to
    /// double; for null or a non-numeric type it returns false and value stays NaN.
    /// </summary>
    public static bool ConvertToDouble(
      object obj,
      out double value,
      bool doTypeInitialization
      )
    {
      value = double.NaN;
      if (obj == null)
      {
        return false;
      }

      if (doTypeInitialization)
      {
        ResetInitialization();
      }

      InitializeNumericType(obj);

      bool exceptionRecalling = false;
      try
      {
        switch (_unifiedType)
        {
          case NumericTypeUnified.Signed:
            value = ConvertToInt64(obj);
            break;
          case NumericTypeUnified.Unsigned:
            value = ConvertToUInt64(obj);
            break;
          case NumericTypeUnified.FloatingPoint:
            value = ConvertToDouble(obj);
            break;
          default:
            return false;
        }
        return true;
      }
      catch
      {
        if (exceptionRecalling)
        {
          throw;
        }
        exceptionRecalling = true;
        ResetInitialization();
        return ConvertToDouble(
          obj,
          out value,
          doTypeInitialization
          );
      }
    }

    private static long ConvertToInt64(
      object obj
      )
    {
      switch (_sourceValueType)
      {
        case NumericType.SByte:
          return (sbyte)obj;
        case NumericType.Int16:
          return (short)obj;
        case NumericType.Int32:
          return (int)obj;
        case NumericType.Int64:
          return (long)obj;
        default:
          // Reached when the cached type is not a signed integer type; the public callers catch
          // this, reset the cache and call again.
          throw new System.NotSupportedException();
      }
    }

    private static ulong ConvertToUInt64(
      object obj
      )
    {
      switch (_sourceValueType)
      {
        case NumericType.Byte:
          return (byte)obj;
        case NumericType.UInt16:
          return (ushort)obj;
        case NumericType.UInt32:
          return (uint)obj;
        case NumericType.UInt64:
          return (ulong)obj;
        default:
          throw new System.NotSupportedException();
      }
    }

    private static double ConvertToDouble(
      object obj
      )
    {
      switch (_sourceValueType)
      {
        case NumericType.Single:
          return (float)obj;
        case NumericType.Decimal:
          // Converting decimal to double may lose precision, since a double keeps only about 15 to
          // 17 significant digits.
          return (double)(decimal)obj;
        case NumericType.Double:
          return (double)obj;
        default:
          throw new System.NotSupportedException();
      }
    }
  }
}
