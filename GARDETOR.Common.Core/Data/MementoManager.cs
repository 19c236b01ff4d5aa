using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Core.Data
{
    /// <summary>
    /// This class implements the Interface <see cref="IMementoManager"/>.
    /// It's incoherently grouped methods to support conversion from and to <see cref="IMemento"/>-derived instances.
    /// </summary>
    internal class MementoManager : IMementoManager
    {
        //-------------------------------------------------------------------------
        // PRIVATE CONSTANTS
        //-------------------------------------------------------------------------

        #region Constants...

        /// <summary>Provides the memento meta information id prefix.</summary>
        private String _simpleObjectMetaInformationIDPrefix = "<|";

        /// <summary>Provides the memento meta information id suffix.</summary>
        private String _simpleObjectMetaInformationIDSuffix = "|>";

        #endregion Constants

        //-------------------------------------------------------------------------
        // PRIVATE INSTANCE VARIABLES
        //-------------------------------------------------------------------------

        #region Instance Variables...

        /// <summary>Holds the memento helper.</summary>
        private IMementoHelper _mementoHelper;

        #endregion Instance Variables

        //-------------------------------------------------------------------------
        // CONSTRUCTORS
        //-------------------------------------------------------------------------

        #region Constructors...

        /// <summary>Initializes a new instance of the class.</summary>
        /// <param name="mementoHelper">Supports working with memento property sets.</param>
        public MementoManager(IMementoHelper mementoHelper)
        {
            _mementoHelper = mementoHelper;
        }

        #endregion Constructors

        //-------------------------------------------------------------------------
        // PUBLIC METHODS
        //-------------------------------------------------------------------------

        #region Methods...

        /// <summary>
        /// Creates an instance of the memento type defined in targetMementoClass (attribute MementoTypeName or Type-Parameter) and 
        /// sets createdMemento fields (esp. _mementoSerializationLevel) to the set properties in dumpedObject.
        /// </summary>
        /// <param name="targetMementoClass">Provides the memento.</param>
        /// <param name="propertySetRepresentation">Provides the property set representation.</param>
        public void CreateMementoFromPropertySetRepresentation(IMemento targetMementoClass, IPropertySet propertySetRepresentation)
        {
            // Use culture of source if available, else use serialization culture of GARDETOR.Common.Core
            System.Globalization.CultureInfo conversionCulture = Global.Core.CultureSerialization;
            if (propertySetRepresentation is ICultureSpecific)
            {
                conversionCulture = (propertySetRepresentation as ICultureSpecific).CultureInformation;
            }
            IList<IPropertyInfo> propertyInfoList = Global.Core.Reflection.ReflectionManager.GetProperties(targetMementoClass.GetType());


            // Simple values come first, nested property sets second; each simple value that is set
            // also records a Basic level entry, so a name seen twice in one set makes the Add
            // below throw.
            foreach (IProperty dumpProperty in propertySetRepresentation)
            {
                String dumpPropertyName = dumpProperty.Name;

                // The meta information ID entry is header data of the set, not a memento property,
                // so it is never mapped to a member.
                if (_mementoHelper.PropertyNameMetaInformationID.Equals(dumpPropertyName))
                {
                    continue;    // Skip additional XmlFile-Serializer attribute
                }

                IPropertyInfo propertyInfo = FindPropertyInfo(propertyInfoList, dumpPropertyName);

                if (propertyInfo == null)
                {
                    // A saved name that no longer matches a property gets one chance to be mapped
                    // by the memento itself; if that returns null too, the value is dropped
                    // silently.
                    propertyInfo = targetMementoClass.ResolvePropertyNameConflict(dumpPropertyName);
                    if (propertyInfo == null)
                    {
                        continue;   //Skipping property
                    }
                }

                // A property found by name but without a setter is treated as a programming error
                // and stops the whole restore, unlike an unknown name, which is skipped.
                if (propertyInfo.SetMethod == null)
                {
                    throw new NotImplementedException("Programmatischer Fehler: Bei " + targetMementoClass.GetType() + " Property " + propertyInfo.Name +
                                                        " ist kein Setter vorhanden. Bitte ergänzen!");
                }

                Object propertyValue = null;

                try
                {
                    // Values written with a type prefix are converted to the type recorded in the
                    // lookup table, not to the property type; if that conversion or the assignment
                    // fails, the catch below takes over.
                    propertyValue = CreateMementoSimpleTypeFromPropertyRepresentation(dumpProperty.Value, propertyInfo.PropertyType,
                                                               targetMementoClass.MetaInformationLookUpTable);

                    propertyInfo.SetValue(targetMementoClass, propertyValue);
                }
                catch
                {
                    // propertyValue is still null here when the conversion itself threw, and holds
                    // the converted value when only SetValue failed; the memento gets to decide
                    // either way.
                    propertyValue = targetMementoClass.ResolvePropertyTypeConflict(propertyInfo, propertyValue);

                    propertyInfo.SetValue(targetMementoClass, propertyValue);
                }


                // Entries recorded here let a restored memento be written out again with the same
                // properties at Basic level.
                targetMementoClass.PropertySerializationDictionary.Add(propertyInfo.Name, MementoSerializationLevel.Desirialized);
            }


            // Nested sets whose name matches no property, or whose property has no setter, are
            // skipped without any conflict resolution.
            foreach (IPropertySet dumpPropertySet in propertySetRepresentation.PropertySets)
            {
                String propertySetName = dumpPropertySet.Name;

                var propertyInfo = FindPropertyInfo(propertyInfoList, propertySetName);
                if (propertyInfo != null)
                {
                    if (propertyInfo.SetMethod != null)
                    {
                        var propertyValue = CreateMementoFromPropertySetRepresentationRecursive(targetMementoClass.MetaInformationLookUpTable, dumpPropertySet, conversionCulture);
                        // A null result means the set's type was marked as canceled; the property
                        // then keeps its default value.
                        if (propertyValue != null)
                        {
                            propertyInfo.SetValue(targetMementoClass, propertyValue);
                        }
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Recursive helper method, creates object (mementoOrLink, enumerable, simpleType or no propertySet) out of given propertySet.
        /// </summary>
        /// <param name="metaInformationLookUpTable">Provides the look up table for meta information.</param>
        /// <param name="propertySet">Provides the property set.</param>
        /// <param name="conversionCulture">Provides the conversion culture.</param>
        /// <returns>Property set representation (representation of complete current List)</returns>
        private Object CreateMementoFromPropertySetRepresentationRecursive(IMementoMetaInformationLookUpTable metaInformationLookUpTable, IPropertySet propertySet, System.Globalization.CultureInfo conversionCulture)
        {
            // create type
            IMementoMetaInformation metaInformation = metaInformationLookUpTable[propertySet];
            // The lookup table resolves the set's meta information; the memento type decides first
            // whether the set is a nested memento.
            Type type = metaInformation.Memento;
            Object retVal;

            // Check if type is IMemento
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(type, typeof(IMemento)))
            {
                return Global.Core.Memento.CreateMemento(propertySet, metaInformationLookUpTable);
            }
            else
            {
                // For collections the originator type is the actual collection type, since no
                // memento type exists for them.
                type = metaInformation.Originator;
                if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(type, typeof(System.Collections.IEnumerable)))
                {
                    // Entries are keyed by the number in their "_n" name, so the sorted dictionary
                    // restores the saved order however the sets come back; a duplicate number
                    // throws.
                    SortedDictionary<int, Object> values = new SortedDictionary<int, Object>();

                    foreach (IProperty p in propertySet)
                    {
                        if (!_mementoHelper.PropertyNameMetaInformationID.Equals(p.Name))
                        {
                            try
                            {
                                // With no target type, an untagged value stays a string; tagged
                                // values carry their own type.
                                values.Add(ConvertPropertyNameToEntryNumber(p.Name), CreateMementoSimpleTypeFromPropertyRepresentation(p.Value, null, metaInformationLookUpTable));
                            }
                            catch (Exception e)
                            {
                                throw new ArgumentException("Value '" + p.Value + "' of type '" + p.Value.GetType() + "' couldn't been converted.", e);
                            }
                        }
                    }

                    // Nested entries (mementos, inner collections, dictionary pairs) are merged
                    // into the same numbering; null results from canceled types leave a gap that
                    // is simply skipped.
                    foreach (IPropertySet p in propertySet.PropertySets)
                    {
                        Object o = CreateMementoFromPropertySetRepresentationRecursive(metaInformationLookUpTable, p, conversionCulture);
                        if (o != null)
                            values.Add(ConvertPropertyNameToEntryNumber(p.Name), o);
                    }

                    if (Global.Core.Reflection.ReflectionManager.IsArray(type))
                    {
                        // The array gets one slot per surviving entry, so gaps in the numbering
                        // compact: entries _0, _2, _3 fill slots 0, 1, 2.
                        Array retValArray = Array.CreateInstance(Global.Core.Reflection.ReflectionManager.GetElementType(type), values.Count);
                        int i = 0;

                        foreach (int index in values.Keys)
                        {
                            retValArray.SetValue(values[index], i++);
                        }

                        return retValArray;
                    }

                    Type[] typeArguments = Global.Core.Reflection.ReflectionManager.GetGenericArguments(type);

                    // Interface types such as a generic IList cannot be instantiated, so the name
                    // is rewritten to the concrete class, e.g. "Generic.IList`1" becomes
                    // "Generic.List`1".
                    if (type.AssemblyQualifiedName.Contains("Generic.I"))
                    {
                        type = Global.Core.Reflection.ReflectionManager.GetType(type.AssemblyQualifiedName.Replace("Generic.I", "Generic."));
                    }

                    retVal = Global.Core.Reflection.ReflectionManager.CreateGenericObject(
                        type, typeArguments, new object[] { });

                    if (ListHelper.IsDictionary(type))
                    {
                        System.Collections.IDictionary dic = retVal as System.Collections.IDictionary;

                        foreach (int index in values.Keys)
                        {
                            // Each dictionary entry was saved as a two-element list of key and
                            // value; a null value is not written, so only the key comes back and
                            // the null is put back here.
                            IList<Object> item = values[index] as IList<Object>;
                            if (item.Count == 1)
                            {
                                item.Add(null);
                            }

                            dic.Add(item[0], item[1]);
                        }
                    }
                    else
                    {
                        System.Collections.IList list = retVal as System.Collections.IList;
                        if (list == null)
                        {
                            throw new NotImplementedException("Unimplemented IEnumerable Type '" + retVal.GetType() +
                                                           "' tried to cast to IList, was null.");
                        }

                        foreach (int index in values.Keys)
                        {
                            list.Add(values[index]);
                        }
                    }

                    return retVal;
                }
                else
                {
                    // Sets whose type was canceled by a type update are dropped; any other type
                    // that is neither memento nor collection is an error.
                    if (_mementoHelper.StringRepresentationTypeCanceled.Equals(metaInformation.MementoRepresentation))
                    {
                        return null;
                    }
                    throw new ArgumentException("Memento-PropertySet (" + propertySet.Name + ") ist weder IMemento noch IEnumerable (OriginatorType: " +
                                                metaInformationLookUpTable[propertySet].Originator + ", MementoType: " +
                                                metaInformationLookUpTable[propertySet].Memento + "). Das darf nicht sein!");
                }
            }
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Helper method wraps conversions for MementoManager.
        /// </summary>
        /// <param name="simpleObject">Provides the simple object.</param>
        /// <param name="simpleType">Provides the simple type.</param>
        /// <param name="metaInformationLookupTable">Provides the look up table for meta information.</param>
        /// <returns>Type converted simple object</returns>
        private Object CreateMementoSimpleTypeFromPropertyRepresentation(Object simpleObject, Type simpleType, IMementoMetaInformationLookUpTable metaInformationLookupTable)
        {
            if (simpleObject is String)
            {
                String temp = simpleObject as String;
                // Tagged form is "<|id|>text": the id between prefix and first suffix picks the
                // meta information, the rest is the value text. For "<|_a|>42", id is "_a" and
                // "42" is converted to that entry's memento type.
                if (temp.StartsWith(_simpleObjectMetaInformationIDPrefix) && temp.Contains(_simpleObjectMetaInformationIDSuffix))
                {
                    string stringRepresentationOfType = "";
                    int indexOfSuffixInSerializedString = temp.IndexOf(_simpleObjectMetaInformationIDSuffix);
                    stringRepresentationOfType = temp.Substring(_simpleObjectMetaInformationIDPrefix.Length,
                                                                   indexOfSuffixInSerializedString - _simpleObjectMetaInformationIDPrefix.Length);
                    temp = temp.Substring(indexOfSuffixInSerializedString + _simpleObjectMetaInformationIDSuffix.Length);

                    var metaInfo = metaInformationLookupTable[stringRepresentationOfType];

                    return Conversion.TypeConversionHelper.ObjectToType(temp, metaInfo.Memento, Global.Core.CultureSerialization);
                }
            }
            // Untagged values without a target type default to string.
            if (simpleType == null)
            {
                simpleType = typeof(String);
            }
            return Conversion.TypeConversionHelper.ObjectToType(simpleObject, simpleType, Global.Core.CultureSerialization);
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Helper method wraps conversions for MementoManager.
        /// </summary>
        /// <param name="simpleObjectName">Provides the name of the simple object.</param>
        /// <param name="simpleObject">Provides the simple object.</param>
        /// <param name="simpleObjectType">Provides the type of the simple object.</param>
        /// <param name="metaInformationLookupTable">Provides the look up table for meta information.</param>
        /// <returns>Object converted into property set </returns>
        private IProperty CreatePropertyRepresentationFromMementoSimpleType(String simpleObjectName, Object simpleObject, Type simpleObjectType, IMementoMetaInformationLookUpTable metaInformationLookupTable)
        {
            string objectRepresentation = Conversion.TypeConversionHelper.ObjectToString(simpleObject, Global.Core.CultureSerialization);
            // Strings are stored untagged; every other type gets the lookup table ID as a prefix
            // so the type can be recovered, which the reading side relies on.
            if (!(simpleObjectType == typeof(String)))
            {
                string key = metaInformationLookupTable[null, simpleObjectType].ID;
                objectRepresentation = _simpleObjectMetaInformationIDPrefix + key + _simpleObjectMetaInformationIDSuffix + objectRepresentation;
            }

            return _mementoHelper.CreateProperty(simpleObjectName, objectRepresentation);
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Converts given entry of enumerable into property name.
        /// </summary>
        /// <param name="propertyName">Provides the property name.</param>
        /// <returns>
        /// Integer of properties
        /// </returns>
        private Int32 ConvertPropertyNameToEntryNumber(String propertyName)
        {
            // Entry names are "_" plus the number, as written by ConvertEntryNumberToPropertyName;
            // "_12" gives 12. Any other name makes Parse throw.
            propertyName = propertyName.Remove(0, 1);
            return Int32.Parse(propertyName);
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Converts given property name into entry number.
        /// </summary>
        /// <param name="entryNumber">Provides the entry number.</param>
        /// <returns>
        /// Property name as string
        /// </returns>
        private String ConvertEntryNumberToPropertyName(Int32 entryNumber)
        {
            return "_" + entryNumber.ToString();
        }


        /// <summary>
        /// Recursive helper method to create a whole property set from object.
        /// </summary>
        /// <param name="serializationLevel">Serialization level.</param>
        /// <param name="parentPropertySet">Parent property set.</param>
        /// <param name="contentObject">Content object.</param>
        /// <param name="contentName">Content name.</param>
        /// <param name="metaInformationLookupTable">The meta information look-up table.</param>
        private void CreatePropertySetRepresentationFromMementoRecursive(MementoSerializationLevel serializationLevel, IPropertySet parentPropertySet, Object contentObject, String contentName, IMementoMetaInformationLookUpTable metaInformationLookupTable)
        {
            // Null values are not written at all; on reading, the property keeps its default and a
            // dictionary value comes back as null from a one-element entry.
            if (contentObject == null)
                return;

            Type type = contentObject.GetType();
            if (contentObject is IMemento)
            {
                (contentObject as IMemento).MementoSerializationLevel = serializationLevel;

                IPropertySet childPropertySet = (contentObject as IMemento).PropertySetRepresentation;
                childPropertySet.Name = contentName;
                parentPropertySet.PropertySets.Add(childPropertySet);
                parentPropertySet.PropertyNames.Add(contentName);
            }
            else if (ListHelper.IsEnumerable(type))
            {
                IPropertySet enumeratableSet = _mementoHelper.CreatePropertySet(contentName);
                // The header entry lets the reader look up the collection's originator type.
                enumeratableSet.Add(metaInformationLookupTable[type, null].IDRepresentation);

                parentPropertySet.PropertySets.Add(enumeratableSet);


                if (ListHelper.IsDictionary(type))
                {
                    System.Collections.IDictionary dictionary = contentObject as System.Collections.IDictionary;
                    Int32 i = 0;

                    foreach (Object key in dictionary.Keys)
                    {
                        // Each pair becomes a two-element list, written as a nested set named by
                        // its position; on reading it is unpacked back into key and value.
                        List<Object> entry = new List<Object>();
                        entry.Add(key);
                        entry.Add(dictionary[key]);

                        CreatePropertySetRepresentationFromMementoRecursive(serializationLevel, enumeratableSet, entry, ConvertEntryNumberToPropertyName(i), metaInformationLookupTable);
                        i++;
                    }
                }
                else
                {
                    Int32 i = 0;
                    foreach (Object entry in (contentObject as System.Collections.IEnumerable))
                    {
                        CreatePropertySetRepresentationFromMementoRecursive(serializationLevel, enumeratableSet, entry, ConvertEntryNumberToPropertyName(i), metaInformationLookupTable);
                        i++;
                    }
                }
            }
            else
            {
                // Enums are stored as their Int32 value and tagged with the enum type, so a
                // renamed enum member does not break loading.
                if (Global.Core.Reflection.ReflectionManager.IsTypeEnum(type))
                {
                    contentObject = (Int32)contentObject;
                }
                parentPropertySet.Add(CreatePropertyRepresentationFromMementoSimpleType(contentName, contentObject, type, metaInformationLookupTable));
            }
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// The representation pattern containing properties to ignore when serializing a memento.
        /// Call nested GetMementoPropertiesToIgnore for each custom property using this method (nested call with different type).
        /// </summary>
        /// <param name="type">Provides the type.</param>
        /// <returns>
        /// Properties to Ignore in memento serialization
        /// </returns>
        public IList<IPropertyInfo> GetMementoPropertiesToIgnore(Type type)
        {
            List<IPropertyInfo> retVal = new List<IPropertyInfo>();

            // Basic System Classes Properties (public/protected properties and base class properties; instance and static)
            retVal.AddRange(Global.Core.Reflection.ReflectionManager.GetProperties(type, BindingFlagsGI.Public | BindingFlagsGI.NonPublic));
            // Memento class properties
            foreach (var prop in Global.Core.Reflection.ReflectionManager.GetProperties((typeof(AMemento)), BindingFlagsGI.NonPublic | BindingFlagsGI.Instance))
            {
                if (!retVal.Contains(prop))
                {
                    retVal.Add(prop);
                }
            }
            // Originator property attributes
            foreach (var prop in Global.Core.Reflection.ReflectionManager.GetProperties(type, BindingFlagsGI.NonPublic | BindingFlagsGI.Instance))
            {
                // Non-public properties marked MementoDataToExclude are ignored even though they
                // are not in the first list.
                if (prop.GetCustomAttributes(typeof(MementoDataToExclude), true).Count > 0)
                {
                    if (!retVal.Contains(prop))
                    {
                        retVal.Add(prop);
                    }
                }
            }
            return retVal;
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// The representation pattern containing properties to include when serializing a memento.
        /// </summary>
        /// <param name="memento">Provides the memento.</param>
        /// <returns>Properties to Include in memento serialization</returns>
        public IList<IPropertyInfo> GetMementoPropertiesToInclude(IMemento memento)
        {
            List<IPropertyInfo> retVal = new List<IPropertyInfo>();

            foreach (var prop in Global.Core.Reflection.ReflectionManager.GetProperties(memento.GetType(), BindingFlagsGI.NonPublic | BindingFlagsGI.Instance))
            {
                if (prop.GetCustomAttributes(typeof(MementoDataToInclude), true).Count > 0)
                {
                    retVal.Add(prop);
                }
            }

            return retVal;
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Creates the property set representation from memento type.
        /// </summary>
        /// <param name="mementoClass">Provides the memento class.</param>
        /// <returns>Property set of memento</returns>
        public IPropertySet CreatePropertySetRepresentationFromMemento(IMemento mementoClass)
        {
            // The set is named after the originator type, and its first entry is the header ID
            // tying it to the meta information.
            IPropertySet retVal = _mementoHelper.CreatePropertySet(mementoClass.MetaInformation.Originator.ToString());
            // Info Block of instance type of originator and property declarations
            retVal.Add(mementoClass.MetaInformation.IDRepresentation);

            Type metaType = mementoClass.GetType();

            // Add memento properties to memento serialization dictionary for include
            foreach (var item in GetMementoPropertiesToInclude(mementoClass))
            {
                mementoClass.PropertySerializationDictionary[item.Name] = MementoSerializationLevel.Necessary;
            }
            // Remove memento properties from memento serialization dictionary for exclude
            foreach (var item in GetMementoPropertiesToIgnore(metaType))
            {
                mementoClass.PropertySerializationDictionary.Remove(item.Name);
            }

            foreach (var info in Global.Core.Reflection.ReflectionManager.GetProperties(metaType, BindingFlagsGI.Public | BindingFlagsGI.NonPublic))
            {
                if (mementoClass.PropertySerializationDictionary.ContainsKey(info.Name))
                {
                    // Only properties whose level does not exceed the memento's current level are
                    // written.
                    if (mementoClass.PropertySerializationDictionary[info.Name] <=
                        mementoClass.MementoSerializationLevel)
                    {
                        Object propertyValue = null;
                        try
                        {
                            propertyValue = info.GetValue(mementoClass);
                        }
                        catch (Exception)
                        {
                            // A getter that throws drops just that property instead of the whole
                            // memento.
                            continue;
                        }

                        CreatePropertySetRepresentationFromMementoRecursive(mementoClass.MementoSerializationLevel, retVal, propertyValue, info.Name, mementoClass.MetaInformationLookUpTable);
                    }
                }
            }

            return retVal;
        }


        /// <summary>
        /// Converts the given enumerable (array, list or dictionary) and its entries into their memento form.
        /// </summary>
        /// <param name="targetMemento">Provides the target memento.</param>
        /// <param name="enumerableToDump">Provides the enumerable to dump.</param>
        /// <param name="enumerableDumpType">Provides the enumerable dump type.</param>
        /// <param name="conversionCulture">Provides the conversion culture.</param>
        /// <returns>
        /// The converted enumerable.
        /// </returns>
        private Object ConvertToMementoEnumerable(IMemento targetMemento, Object enumerableToDump, Type enumerableDumpType, System.Globalization.CultureInfo conversionCulture)
        {
            Object retVal;

            if (Global.Core.Reflection.ReflectionManager.IsArray(enumerableDumpType))
            {
                // Arrays keep their length and element type; each element is converted on its own.
                Array retValArray = Array.CreateInstance(Global.Core.Reflection.ReflectionManager.GetElementType(enumerableDumpType), (enumerableToDump as Array).Length);
                int i = 0;

                foreach (Object o in enumerableToDump as System.Collections.IEnumerable)
                {
                    retValArray.SetValue(ConvertToMemento(targetMemento, o, conversionCulture), i++);
                }

                return retValArray;
            }

            Type[] typeArguments = Global.Core.Reflection.ReflectionManager.GetGenericArguments(enumerableToDump.GetType());

            retVal = Global.Core.Reflection.ReflectionManager.CreateGenericObject(
            enumerableDumpType, typeArguments, new object[] { });

            // Keys are converted too, so a key that becomes a new memento object is a distinct
            // instance from the original key.
            if (ListHelper.IsDictionary(enumerableToDump))
            {
                System.Collections.IDictionary newDic = retVal as System.Collections.IDictionary;

                foreach (System.Collections.DictionaryEntry pair in (System.Collections.IDictionary)enumerableToDump)
                {
                    newDic.Add(ConvertToMemento(targetMemento, pair.Key, conversionCulture),
                               ConvertToMemento(targetMemento, pair.Value, conversionCulture));
                }
            }
            else
            {
                System.Collections.IList list = retVal as System.Collections.IList;
                foreach (Object o in enumerableToDump as System.Collections.IEnumerable)
                {
                    list.Add(ConvertToMemento(targetMemento, o, conversionCulture));
                }
            }

            return retVal;
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Converts given type into memento
        /// </summary>
        /// <param name="parentMemento">Provides the parent memento.</param>
        /// <param name="toDump">Provides the Object to Dump </param>
        /// <param name="conversionCulture">Provides the conversion culture.</param>
        /// <returns>The type converted into memento</returns>
        private Object ConvertToMemento(IMemento parentMemento, Object toDump, System.Globalization.CultureInfo conversionCulture)
        {
            if (toDump == null)
            {
                return null;
            }
            if (toDump is IMementoOriginator)
            {
                // Originators produce their own memento and share the parent's lookup table, so
                // type IDs stay unique in one save.
                return (toDump as IMementoOriginator).CreateMemento(parentMemento.MetaInformationLookUpTable);
            }
            // Everything else still needs to be converted
            Type toDumpType = toDump.GetType();
            if (ListHelper.IsEnumerable(toDump))
            {
                return ConvertToMementoEnumerable(parentMemento, toDump, toDumpType, conversionCulture);
            }
            else
            {
                return Conversion.TypeConversionHelper.ObjectToType(toDump, toDumpType, conversionCulture);
            }
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Converts dumped objects to Type out of <see cref="IMementoMetaInformation"/>.Originator.
        /// </summary>
        /// <param name="dumpedObject">Obejct dumped.</param>
        /// <returns>The object converted into its originator form.</returns>
        public Object ConvertToOriginator(Object dumpedObject)
        {
            // Convert Memento to Memento-Originator
            if (dumpedObject == null)
            {
                return null;
            }

            Type dumpedObjectType = dumpedObject.GetType();

            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(dumpedObjectType, typeof(IMemento)))
            {
                return Global.Core.Memento.CreateOriginator(dumpedObject);
            }

            // Use culture of source if available, else use serialization culture of GARDETOR.Common.Core
            System.Globalization.CultureInfo conversionCulture = Global.Core.CultureSerialization;
            if (dumpedObject is ICultureSpecific)
            {
                conversionCulture = (dumpedObject as ICultureSpecific).CultureInformation;
            }

            if (ListHelper.IsEnumerable(dumpedObjectType))
            {
                if (Global.Core.Reflection.ReflectionManager.IsArray(dumpedObjectType))
                {
                    Array enumOriginator = dumpedObject as Array;
                    Array retValArray = Array.CreateInstance(Global.Core.Reflection.ReflectionManager.GetElementType(dumpedObjectType), enumOriginator.Length);
                    int i = 0;

                    foreach (Object o in enumOriginator)
                    {
                        Object o2 = ConvertToOriginator(o);

                        retValArray.SetValue(o2, i++);
                    }

                    return retValArray;
                }

                Type[] typeArguments = Global.Core.Reflection.ReflectionManager.GetGenericArguments(dumpedObjectType);

                // Same rewrite from interface to concrete collection as in reading, so
                // interface-typed collections can be created.
                if (dumpedObjectType.AssemblyQualifiedName.Contains("Generic.I"))
                {
                    dumpedObjectType = Global.Core.Reflection.ReflectionManager.GetType(dumpedObjectType.AssemblyQualifiedName.Replace("Generic.I", "Generic."));
                }

                Object retVal = Global.Core.Reflection.ReflectionManager.CreateGenericObject(
                    dumpedObjectType, typeArguments, new object[] { });

                if (ListHelper.IsDictionary(dumpedObjectType))
                {
                    System.Collections.IDictionary enumOriginator = dumpedObject as System.Collections.IDictionary;
                    System.Collections.IDictionary enumMemento = retVal as System.Collections.IDictionary;

                    foreach (Object o in enumOriginator.Keys)
                    {
                        Object o1 = ConvertToOriginator(o);
                        Object o2 = ConvertToOriginator(enumOriginator[o]);
                        enumMemento.Add(o1, o2);
                    }
                }
                else
                {
                    // Only IList values are iterated here; other enumerable types give null and
                    // the loop throws.
                    System.Collections.IEnumerable enumOriginator = dumpedObject as System.Collections.IList;
                    System.Collections.IList enumMemento = retVal as System.Collections.IList;
                    if (enumMemento == null)
                    {
                        throw new NotImplementedException("Unimplemented IEnumerable Type '" + retVal.GetType() +
                                                          "' tried to cast to IList, was null.");
                    }

                    foreach (Object o in enumOriginator)
                    {
                        Object o2 = ConvertToOriginator(o);

                        enumMemento.Add(o2);
                    }
                }
                return retVal;
            }
            else
            {
                // Just ObjectToType
                return Conversion.TypeConversionHelper.ObjectToType(dumpedObject, dumpedObject.GetType(), conversionCulture);
            }
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Iterates through IEnumerable(PropertyInfo) and returns info for propertyInfoName (name of the Info).
        /// </summary>
        /// <param name="propertyInfoList">Provides a list of properties.</param>
        /// <param name="propertyInfoName">Name of a propertyInfo.</param>
        /// <returns>The matching property info, or null if none is found.</returns>
        private IPropertyInfo FindPropertyInfo(System.Collections.IEnumerable propertyInfoList, String propertyInfoName)
        {
            foreach (IPropertyInfo pi in propertyInfoList)
            {
                if (propertyInfoName.Equals(pi.Name))
                    return pi;
            }

            return null;
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Copies given sourcePropertyToCopyPropertyInfo property value from sourceClass into the given targetClass property of name property targetClassPropertyInfo.
        /// </summary>
        /// <param name="targetClass">Provides the target class.</param>
        /// <param name="sourceClass">Provides the source class.</param>
        /// <param name="sourcePropertyToCopyPropertyInfo">Provides the source source property copy property info.</param>
        /// <param name="targetClassPropertyInfos">Provides the target class property infos.</param>
        private void CopyClassPropertyToMemento(IMemento targetClass, Object sourceClass, IPropertyInfo sourcePropertyToCopyPropertyInfo, IList<IPropertyInfo> targetClassPropertyInfos)
        {
            // Find Info in MementoInfoBlock containing a property with the same name as given info
            IPropertyInfo targetpi = FindPropertyInfo(targetClassPropertyInfos, sourcePropertyToCopyPropertyInfo.Name);

            if (targetpi == null)
            {
                return;
            }

            // Target properties without a setter are skipped quietly, unlike the restore path
            // which throws.
            if (targetpi.SetMethod == null)  // not goin to serialize memento without membervariables
            {
                return;
            }

            Object propertyValue = null;
            // Copy Class Property Value to Memento
            try
            {
                propertyValue = sourcePropertyToCopyPropertyInfo.GetValue(sourceClass);
                propertyValue = ConvertToMemento(targetClass, propertyValue, Global.Core.CultureSerialization);
            }
            catch (Exception e)
            {
                // A failing getter or conversion is logged and the property is still set to null,
                // so one bad value does not stop the copy.
                Global.Core.BasicFrameDefault.EH.LogException(new Exception("Fehler beim Holen/Konvertieren von Property '" +
                              sourcePropertyToCopyPropertyInfo.Name + "' an Originator Class " + sourceClass.GetType() +
                              ". ", e));
                propertyValue = null;
            }

            try
            {
                targetpi.SetValue(targetClass, propertyValue);
                // The level comes from the IncludeInMemento attribute stored in AuxiliaryData by
                // the caller.
                targetClass.PropertySerializationDictionary.Add(sourcePropertyToCopyPropertyInfo.Name, (MementoSerializationLevel)sourcePropertyToCopyPropertyInfo.AuxiliaryData);
            }
            catch (Exception e)
            {
                Global.Core.BasicFrameDefault.EH.LogException(new Exception("Fehler beim Setzen von Property '" +
                              targetpi.Name + "' an Memento Class " + targetClass.GetType() +
                              ". ", e));
            }
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Copies class content to memento.
        /// </summary>
        /// <param name="sourceClass">Provides the source class.</param>
        /// <param name="targetClass">Provides the target class.</param>
        public void CopyClassContentToMemento(Object sourceClass, IMemento targetClass)
        {
            Type sourceClassType = sourceClass.GetType();
            Type targetClassType = targetClass.GetType();

            // Get all protected and public properties from the originator class
            IList<IPropertyInfo> sourcePropertyInfos =
                Global.Core.Reflection.ReflectionManager.GetProperties(sourceClassType, BindingFlagsGI.Public | BindingFlagsGI.NonPublic | BindingFlagsGI.Instance);
            // Get all properties to ignore for the originator class
            IList<IPropertyInfo> propertiesToIgnore = GetMementoPropertiesToIgnore(sourceClassType);
            // Get all protected and public properties from the memento class
            IList<IPropertyInfo> targetClassPropertyInfos = Global.Core.Reflection.ReflectionManager.GetProperties(targetClassType);

            // For each property of originator class
            foreach (IPropertyInfo sourcePropertyInfo in sourcePropertyInfos)
            {
                // Check if it's in the ignore list
                if (propertiesToIgnore.Contains(sourcePropertyInfo))
                {
                    continue;
                }
                // Ignore properties not flagged for the memento
                System.Collections.Generic.IList<Object> atts = sourcePropertyInfo.GetCustomAttributes(typeof(IncludeInMemento), true);
                if (atts.Count == 0)
                {
                    continue;
                }

                // The level is carried in AuxiliaryData because the copy helper only receives the
                // property info.
                sourcePropertyInfo.AuxiliaryData = (atts[0] as IncludeInMemento).Level;

                CopyClassPropertyToMemento(targetClass, sourceClass, sourcePropertyInfo, targetClassPropertyInfos);
            }
        }
        #endregion Methods
    }
}
