/*
 * Event-argument objects passed to handlers registered on the memento environment. Each handler
 * reads the request fields set in the constructor and answers by writing the settable property
 * (UpdatedTypeRepresentationFull or Result). EnvironmentMemento checks that property after every
 * call to decide whether to stop asking further handlers.
 */
using System;

namespace GARDETOR.Common.Core

{
    internal class GetUpdatedTypeNameRequestEventArgs : EventArgs, IGetUpdatedTypeNameRequestEventArgs
    {
        #region Felder

        private string _updatedTypeRepresentation;

        #endregion

        #region Konstruktor

        public GetUpdatedTypeNameRequestEventArgs(string typeRepresentationFull)
        {
            TypeRepresentation = TypeHelper.ExtractTypeName(typeRepresentationFull);
            TypeRepresentationFull = typeRepresentationFull;
            UpdatedTypeRepresentationFull = null;
        }

        #endregion

        #region Eigenschaften

        public string TypeRepresentation { get; }

        public string TypeRepresentationFull { get; }

        /// <summary>
        /// Returns null while no full updated name is set or it is empty. Otherwise the short name
        /// is extracted through TypeHelper on the first read and the cached value is returned on
        /// later reads.
        /// </summary>
        public string UpdatedTypeRepresentation
        {
            get
            {
                if (String.IsNullOrEmpty(UpdatedTypeRepresentationFull))
                {
                    return null;
                }
                if (_updatedTypeRepresentation == null)
                {
                    _updatedTypeRepresentation = TypeHelper.ExtractTypeName(UpdatedTypeRepresentationFull);
                }
                return _updatedTypeRepresentation;
            }
        }

        public String UpdatedTypeRepresentationFull { get; set; }

        #endregion
    }


    internal class CreateMementoRequestEventArgs : EventArgs, ICreateMementoRequestEventArgs
    {
        public CreateMementoRequestEventArgs(Data.IPropertySet propertySetRepresentation, Data.IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            // The originator and memento types are resolved here from the table entry for the
            // given property set, so handlers can choose by type without looking them up again.
            OriginatorType = metaInformationLookUpTable[propertySetRepresentation].Originator;
            MementoType = metaInformationLookUpTable[propertySetRepresentation].Memento;
            PropertySetRepresentation = propertySetRepresentation;
            MetaInformationLookUpTable = metaInformationLookUpTable;
            Result = null;
        }

        public Type OriginatorType { get; }
        public Type MementoType { get; }
        public Data.IPropertySet PropertySetRepresentation { get; }
        public Data.IMementoMetaInformationLookUpTable MetaInformationLookUpTable { get; }

        /// <summary>
        /// The constructor leaves this null. The first handler that stores a non-null object here
        /// ends the search, and EnvironmentMemento.CreateMemento returns it cast to IMemento.
        /// </summary>
        public object Result { get; set; }
    }

    internal class CreateOriginatorRequestEventArgs : EventArgs, ICreateOriginatorRequestEventArgs
    {
        public CreateOriginatorRequestEventArgs(Data.IMemento memento, Type originatorType)
        {
            OriginatorType = originatorType;
            Memento = memento;
            Result = null;

        }

        public Type OriginatorType { get; }
        public Data.IMemento Memento { get; }
        public Data.IMementoOriginator Result { get; set; }
    }
}
