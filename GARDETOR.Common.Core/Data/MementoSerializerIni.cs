/*
 * Converts mementos to and from INI documents by reflecting over the memento type's properties,
 * minus those the memento manager marks to ignore. Serialize builds the document recursively, then
 * writes it with the culture's INI serializer. Deserialize parses a document and fills an existing
 * memento in place, using the memento's current property values to learn both its structure and
 * the target types. Nesting is limited to one layer of sections below the document.
 */
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data.Ini;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Core.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GARDETOR.Common.Core.Data
{
    internal class MementoSerializerIni
    {
        private ISerializer<IIniDocument> _documentSerializer;
        private IIniFactory _iniFactory;

        #region Constructors

        public MementoSerializerIni(CultureInfo cultureInformation)
        {
            this.CultureInformation = cultureInformation;
            // The INI factory, and through it the document serializer, is chosen by the culture
            // given here.
            _iniFactory = Global.Core.Data.IniFactoryProvider[this.CultureInformation];
            _documentSerializer = _iniFactory.CreateSerializer();
        }

        #endregion

        #region Properties

        public CultureInfo CultureInformation { get; }

        #endregion

        /// <summary>
        /// The memento must already be populated in shape: properties whose current value is null
        /// are skipped, so their INI data is never read.
        /// </summary>
        public void Deserialize(ISerializationStreamReader streamReader, IMemento mementoToFill)
        {
            IIniDocument iniDocument = null;
            iniDocument = this._documentSerializer.Deserialize(streamReader);
            this.ConvertToMemento(iniDocument, mementoToFill);
        }

        public void Serialize(ISerializationStreamWriter streamWriter, IMemento objectToSerialize, string headerText)
        {
            IIniDocument iniDocument = this.ConvertToIni(objectToSerialize, headerText);
            this._documentSerializer.Serialize(streamWriter, iniDocument);
        }

        private IIniDocument ConvertToIni(IMemento memento, string headerText)
        {
            IIniDocument iniDocument = this._iniFactory.CreateIniDocument();
            iniDocument.Description = headerText;
            this.ConvertToIni(0, memento, iniDocument);
            return iniDocument;
        }

        private void ConvertToIni(int level, IMemento memento, IIniSection section)
        {
            // The document is level 0 and its sections are level 1. A memento nested inside a
            // section would be level 2 and throws.
            if (level > 1)
            {
                throw new NotSupportedException(String.Format(Exceptions.PropertySetConverterIniDocumentExeededMaxDepth, memento.GetType()));
            }
            Type mementoType = memento.GetType();
            IList<IPropertyInfo> propertiesToIgnore = Global.Core.Memento.MementoManager.GetMementoPropertiesToIgnore(mementoType);
            foreach (IPropertyInfo propertyInfo in Global.Core.Reflection.ReflectionManager.GetProperties(mementoType))
            {
                if (propertiesToIgnore.Contains(propertyInfo))
                {
                    continue;
                }
                object propertyValue = null;
                // A getter that throws is skipped silently, and so is a null value, so neither
                // produces an entry.
                try
                {
                    propertyValue = propertyInfo.GetValue(memento);
                }
                catch (Exception)
                {
                    continue;
                }

                if (propertyValue == null)
                {
                    continue;
                }
                string key = propertyInfo.Name;
                String description = "";
                string entryValue = "";
                // A property set becomes a subsection named after the set's own Name, not the CLR
                // property name, and carries the set's Description.
                IPropertySet propertySetValue = propertyValue as IPropertySet;
                if (propertySetValue != null)
                {
                    key = propertySetValue.Name;
                    description = propertySetValue.Description;
                    IIniSection propSection = this._iniFactory.CreateIniSection(key, description);
                    section.IniSections.Add(propSection);
                    ConvertToIni(level + 1, propertySetValue as IMemento, propSection);
                    continue;
                }

                // An IProperty contributes its Name and Description as the key and description,
                // and its inner Value is then handled as a memento or a scalar. A null inner value
                // is skipped.
                IProperty propValue = propertyValue as IProperty;
                if (propValue != null)
                {
                    key = propValue.Name;
                    description = propValue.Description;
                    propertyValue = propValue.Value;
                    if (propertyValue == null)
                    {
                        continue;
                    }
                }
                // A plain memento value becomes a subsection keyed by the CLR property name,
                // unless an IProperty above already supplied the key.
                IMemento mementoValue = propertyValue as IMemento;
                if (mementoValue != null)
                {
                    IIniSection propSection = _iniFactory.CreateIniSection(key, description);
                    section.IniSections.Add(propSection);
                    ConvertToIni(level + 1, mementoValue, propSection);
                    continue;
                }

                // Scalars are turned into text by TypeConversionHelper using this serializer's
                // culture.
                entryValue = TypeConversionHelper.ObjectToString(propertyValue, this.CultureInformation);
                IIniEntry iniEntry = this._iniFactory.CreateIniEntry(key, entryValue, description);
                section.Add(iniEntry);
            }
        }

        /// <summary>
        /// Mirrors ConvertToIni without a depth check. A missing subsection for a property set is
        /// skipped silently, while missing data for an IProperty, a memento or a scalar is logged
        /// and leaves the memento value unchanged.
        /// </summary>
        private void ConvertToMemento(IIniSection section, IMemento memento)
        {
            Type mementoType = memento.GetType();
            IList<IPropertyInfo> propertiesToIgnore = Global.Core.Memento.MementoManager.GetMementoPropertiesToIgnore(mementoType);
            foreach (IPropertyInfo propertyInfo in Global.Core.Reflection.ReflectionManager.GetProperties(mementoType))
            {
                if (propertiesToIgnore.Contains(propertyInfo))
                {
                    continue;
                }
                object propertyValue = null;
                try
                {
                    propertyValue = propertyInfo.GetValue(memento);
                }
                catch (Exception)
                {
                    continue;
                }

                if (propertyValue == null)
                {
                    continue;
                }
                IPropertySet propertySetValue = propertyValue as IPropertySet;
                if (propertySetValue != null)
                {
                    if (section.IniSections.Contains(propertySetValue.Name))
                    {
                        IIniSection propSection = section.IniSections[propertySetValue.Name];
                        ConvertToMemento(propSection, propertySetValue as IMemento);
                    }
                    continue;
                }

                IProperty propValue = propertyValue as IProperty;
                if (propValue != null)
                {
                    if (section.IniSections.Contains(propValue.Name))
                    {
                        IIniSection propSection = section.IniSections[propValue.Name];
                        // When the property's value is not an IMemento, null is passed as the
                        // memento to fill.
                        ConvertToMemento(propSection, propValue.Value as IMemento);
                    }
                    else if (section.Contains(propValue.Name))
                    {
                        // The target type is the first generic argument of the declared CLR
                        // property type; for example, a property declared as IProperty<int>
                        // converts the entry to int. A non-generic declaration throws.
                        Type[] genericArgs = Global.Core.Reflection.ReflectionManager.GetGenericArguments(propertyInfo.PropertyType);
                        if (genericArgs == null || genericArgs.Length == 0) throw new NotSupportedException("Property ist nicht generisch, es muss aber ein generisches Property sein, sonst kann Typ nicht bestimmt werden.");
                        // The entry's description is restored along with its value.
                        propValue.Description = section[propValue.Name].Description;
                        propValue.Value = ConvertValueToObject(genericArgs[0], section[propValue.Name].Value);
                    }
                    else
                    {
                        Global.Core.BasicFrameDefault.EH.LogException(new NotImplementedException("Section " + section.Name + " hat keinen Eintrag für Property mit Namen " + propValue.Name + ". Wert in Memento wird nicht aktualisiert."));
                    }
                    continue;
                }
                IMemento mementoValue = propertyValue as IMemento;
                if (mementoValue != null)
                {
                    if (section.IniSections.Contains(propertyInfo.Name))
                    {
                        IIniSection propSection = section.IniSections[propertyInfo.Name];
                        ConvertToMemento(propSection, mementoValue);
                    }
                    else
                    {
                        Global.Core.BasicFrameDefault.EH.LogException(new NotImplementedException("Section " + section.Name + " hat keinen Eintrag für PropertySet mit Namen " + propertyInfo.Name + ". Wert in Memento wird nicht aktualisiert."));
                    }
                    continue;
                }

                if (section.Contains(propertyInfo.Name))
                {
                    // The target type is the runtime type of the current value, not the declared
                    // type. That value is known to be non-null because nulls were skipped above.
                    propertyValue = ConvertValueToObject(propertyValue.GetType(), section[propertyInfo.Name].Value);
                    propertyInfo.SetValue(memento, propertyValue);
                }
                else
                {
                    Global.Core.BasicFrameDefault.EH.LogException(new NotImplementedException("Section " + section.Name + " hat keinen Eintrag für Property mit Namen " + propertyInfo.Name + ". Wert in Memento wird nicht aktualisiert."));
                }
            }
        }

        /// <summary>
        /// Enumerable targets are parsed by ListHelper.StringToList, and dictionary types throw.
        /// Everything else is parsed by the target's type code with this culture. A null result
        /// from either path throws NotImplementedException.
        /// </summary>
        private object ConvertValueToObject(Type targetType, string stringRepresentation)
        {
            object value = null;
            if (ListHelper.IsEnumerable(targetType))
            {
                if (ListHelper.IsDictionary(targetType))
                {
                    throw new NotImplementedException("ListHelper.StringToDictionary implementieren.");
                }
                value = ListHelper.StringToList(stringRepresentation);
            }
            if (value == null)
            {
                TypeCodeGI valueTypeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(targetType);
                // The boolean result is ignored; a failed parse is detected by value still being
                // null below.
                ParseHelper.TryParseToSpecificType(stringRepresentation, valueTypeCode, this.CultureInformation, out value);
            }
            if (value == null)
            {
                throw new NotImplementedException("Der Type " + targetType + " konnte nicht konvertiert werden. implementieren.");
            }
            return value;
        }
    }
}
