/*
 * Abstract memento for objects that implement IConnectionInformation, holding the connection
 * settings as plain settable properties. Both constructors pass straight to AMemento: one takes
 * the object to dump, the other a stored property-set representation, and both take the
 * meta-information lookup table.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.ConnectionInformation
{
	/// <summary>
	/// Abstrakte Basisklasse für alle <see cref="IMemento"/>-implementierenden Klassen, die von <see cref="IConnectionInformation"/> abgeleitete Objekte dumpen.
	/// </summary>
    public abstract class AConnectionInformationDump
        : AMemento,
        IConnectionInformation
    {
        #region Konstruktoren

        public AConnectionInformationDump(IConnectionInformation toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

		public AConnectionInformationDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) { }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// These are plain auto-properties, and this class applies no checks to the values stored
        /// in them.
        /// </summary>
        public object ConnectionObject { get; set; }
        public string ConnectionString { get; set; }
        public ConnectionType ConnectionType { get; set; }
        public string ProviderName { get; set; }
        public WorkspaceTypeDatabase WorkspaceTypeDatabase { get; set; }

        #endregion //Eigenschaften
    }
}
