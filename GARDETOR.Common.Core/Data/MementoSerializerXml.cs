/*
 * Serializes a memento as XML. The memento's property-set representation is written with its
 * meta-information lookup table attached as a child set. Deserialize reverses this by reading that
 * child set first, rebuilding the lookup table from it, and then creating the memento against that
 * table.
 */
using System;
using System.Globalization;

namespace GARDETOR.Common.Core.Data
{
    internal class MementoSerializerXml : ISerializer<IMemento>, ICultureSpecific
    {
        private ISerializer<Xml.IXmlDocument> _documentSerializer;

        #region Constructors

        public MementoSerializerXml(CultureInfo cultureInformation)
        {
            this.CultureInformation = cultureInformation;
            _documentSerializer = Global.Core.Data.XmlFactoryProvider[this.CultureInformation].CreateSerializer();
        }

        #endregion

        #region Properties

        public CultureInfo CultureInformation { get; }
        #endregion

        #region ISerializer<IMemento> Members

        public IMemento Deserialize(ISerializationStreamReader streamReader)
        {
            IPropertySet propertySet = _documentSerializer.Deserialize(streamReader);
            // Without the lookup-table child set the document cannot be turned back into a
            // memento, so NotSupportedException is thrown.
            IPropertySet metaInformationLookUpTableRepresentation = propertySet.PropertySets[Global.Core.Memento.MementoHelper.PropertySetNameMetaInformationLookUpTable];
            if (metaInformationLookUpTableRepresentation == null)
            {
                throw new NotSupportedException(Resources.Exceptions.DeserializeMementoLookUpTableException);
            }

            // The table must exist before CreateMemento, because the memento's parts resolve their
            // meta information through it.
            IMementoMetaInformationLookUpTable metaInformationLookUpTable = Global.Core.Memento.CreateMementoMetaInformationLookUpTable(metaInformationLookUpTableRepresentation);
            return Global.Core.Memento.CreateMemento(propertySet, metaInformationLookUpTable);
        }

        public void Serialize(ISerializationStreamWriter streamWriter, IMemento objectToSerialize)
        {
            IPropertySet mementoPropertySet = objectToSerialize.PropertySetRepresentation;
            IPropertySet metaInformationLookUpTableSetRepresentation = objectToSerialize.MetaInformationLookUpTable.GetLookUpTableRepresentation();
            mementoPropertySet.PropertySets.Add(metaInformationLookUpTableSetRepresentation);

            CultureInfo culture = this.CultureInformation;
            ICultureSpecific cultureSpecific = streamWriter as ICultureSpecific;
            // A culture-specific stream writer overrides the culture used to pick the XML factory.
            // Convert itself still receives this serializer's CultureInformation.
            if (cultureSpecific != null) culture = (streamWriter as ICultureSpecific).CultureInformation;
            Xml.IXmlDocument mementoXmlRepresentation = Global.Core.Data.XmlFactoryProvider[culture].Convert(mementoPropertySet, CultureInformation);

            // The lock on the shared document serializer stops concurrent Serialize calls from
            // writing through it at the same time.
            lock (_documentSerializer)
            {
                _documentSerializer.Serialize(streamWriter, mementoXmlRepresentation);
            }
        }
        #endregion // ISerializer<IMemento> Members

    }
}
