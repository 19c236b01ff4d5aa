using System;

namespace GARDETOR.Common.Core.Data
{
    /// <summary>
    /// This class implements the interface <see cref="IMementoMetaInformation"/> and is not marked with attribue Serializable, because it can't be understood by xml serializer.
    /// </summary>
    internal class MementoMetaInformation : IMementoMetaInformation
    {
        //-------------------------------------------------------------------------
        // PRIVATE INSTANCE VARIABLES
        //-------------------------------------------------------------------------

        #region Instance Variables...

        /// <summary>Provides the identifier.</summary>
        private String _id;

        /// <summary>Holds the Type of the originator.</summary>
        private Type _originator;

        /// <summary>Holds Type of the memento.</summary>
        private Type _memento;

        /// <summary>Holds the representation.</summary>
        private IPropertySet _representation;

        #endregion Instance Variables

        //-------------------------------------------------------------------------
        // PRIVATE METHODS
        //-------------------------------------------------------------------------

        #region Methods...

        /// <summary>Gets the new identifier.</summary>
        /// <returns>The new identifier.</returns>
        private String GetNewId()
        {
            // IDs start with an underscore so they are valid names in the saved form; the GUID
            // keeps them unique across types.
            return "_" + Guid.NewGuid().ToString();
        }
        #endregion Methods

        //-------------------------------------------------------------------------
        // CONSTRUCTORS
        //-------------------------------------------------------------------------

        #region Constructors...

        /// <summary>
        /// Initializes a new instance of the <see cref="MementoMetaInformation"/> class.
        /// </summary>
        /// <param name="metaInformationRepresentation">The meta-information representation.</param>
        public MementoMetaInformation(IPropertySet metaInformationRepresentation)
        {
            // Built from saved data, the ID is the set's name and the types are resolved lazily
            // from its strings.
            _id = metaInformationRepresentation.Name;
            _representation = metaInformationRepresentation;
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="MementoMetaInformation"/> class.
        /// </summary>
        /// <param name="originatorType">Type of the originator.</param>
        /// <param name="mementoType">Type of the memento.</param>
        public MementoMetaInformation(Type originatorType, Type mementoType)
        {
            _originator = originatorType;
            _memento = mementoType;
        }

        #endregion Constructors

        //-------------------------------------------------------------------------
        // PUBLIC PROPERTIES
        //-------------------------------------------------------------------------

        #region Properties...

        /// <summary>
        /// Gibt die ID der Meta-Information zurück.
        /// Wenn für diese Meta-Information noch keine ID erzeugt wurde, wird sie beim ersten Zugriff auf diese Property generiert.
        /// </summary>
        /// <value>The identifier.</value>
        public String ID
        {
            get
            {
                // The ID is made on first use, so it stays the same for the life of the instance
                // once read.
                if (_id == null)
                {
                    _id = GetNewId();
                }
                return _id;
            }
        }
        // ------------------------

        /// <summary>
        /// Gets Property creation info for Header IM Memento Serialization format.
        /// </summary>
        /// <value>The id representation.</value>
        public IProperty IDRepresentation
        {
            get
            {
                return Global.Core.Memento.MementoHelper.CreateProperty(Global.Core.Memento.MementoHelper.PropertyNameMetaInformationID, ID);
            }
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Gibt den Type des Originators zurück.
        /// Wenn dafür noch keine Type angegeben wurde, wird sie beim ersten Zugriff auf diese Property aus dem Type-Repräsentation der Meta-Informationen geholt.
        /// </summary>
        /// <value>The originator.</value>
        public Type Originator
        {
            get
            {
                // If Type isn't set, try to get the Type from its string representation.
                if (_originator == null)
                {
                    // The stored string is resolved first; only when that fails are type renames
                    // applied and the resolve retried. Empty or canceled names leave the type
                    // null.
                    _originator = Global.Core.Reflection.ReflectionManager.GetType(OriginatorRepresentation);
                    if (_originator == null)
                    {
                        if (!String.IsNullOrEmpty(OriginatorRepresentation) &&
                            !Global.Core.Memento.MementoHelper.StringRepresentationTypeCanceled.Equals(OriginatorRepresentation))
                        {
                            UpdateMetaInformationTypes();

                            _originator = Global.Core.Reflection.ReflectionManager.GetType(OriginatorRepresentation);
                        }
                    }
                }
                return _originator;
            }
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Gibt den Type des Memento (oder IMemento-Implementation) zurück.
        /// Wenn dafür noch keine Type angegeben wurde, wird sie beim ersten Zugriff auf diese Property aus dem Type-Repräsentation der Meta-Informationen geholt.
        /// </summary>
        /// <value>The memento.</value>
        public Type Memento
        {
            get
            {
                // If Type isn't set, try to get the Type from its string representation.
                if (_memento == null)
                {
                    // Same lazy resolve as Originator; UpdateMetaInformationTypes also fills the
                    // other type and rewrites both strings in the representation.
                    _memento = Global.Core.Reflection.ReflectionManager.GetType(MementoRepresentation);
                    if (_memento == null)
                    {
                        if (!String.IsNullOrEmpty(MementoRepresentation) &&
                            !Global.Core.Memento.MementoHelper.StringRepresentationTypeCanceled.Equals(MementoRepresentation))
                        {
                            UpdateMetaInformationTypes();

                            _memento = Global.Core.Reflection.ReflectionManager.GetType(MementoRepresentation);
                        }
                    }
                }

                return _memento;
            }
        }

        //-------------
        // StringRepresentations
        //-------------

        /// <summary>
        /// Gibt den Type des Memento (oder IMemento-Implementation) als string zurück.
        /// </summary>
        /// <value>The memento representation.</value>
        public String MementoRepresentation
        {
            get
            {
                return (String)Representation[Global.Core.Memento.MementoHelper.PropertyNameMementoType].Value;
            }
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Gibt den Type des Originators als string zurück.
        /// </summary>
        /// <value>The originator representation.</value>
        public String OriginatorRepresentation
        {
            get
            {
                return (String)Representation[Global.Core.Memento.MementoHelper.PropertyNameOriginatorType].Value;
            }
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Gets the Property-ValueObject representation of the meta-information.
        /// </summary>
        /// <value>The representation.</value>
        public IPropertySet Representation
        {
            get
            {
                // Built once from the types given; a missing type is written as an empty string,
                // which resolves to null and is skipped by the update logic.
                if (_representation == null)
                {
                    _representation = Global.Core.Memento.MementoHelper.CreatePropertySet(ID);
                    String oType = "";
                    if (_originator != null)
                    {
                        oType = _originator.AssemblyQualifiedName;
                    }
                    _representation.Add(Global.Core.Memento.MementoHelper.CreateProperty(Global.Core.Memento.MementoHelper.PropertyNameOriginatorType, oType));
                    String mType = "";
                    if (_memento != null)
                    {
                        mType = _memento.AssemblyQualifiedName;
                    }
                    _representation.Add(Global.Core.Memento.MementoHelper.CreateProperty(Global.Core.Memento.MementoHelper.PropertyNameMementoType, mType));
                }

                return _representation;
            }
        }

        #endregion Properties
        //-------------------------------------------------------------------------
        // PUBLIC METHODS
        //-------------------------------------------------------------------------

        #region Methods...

        /// <summary>
        /// Determines whether the specified <see cref="Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>Returns true if the specified <see cref="System.Object">Object</see> is equal to this instance; otherwise, false.</returns>
        public override Boolean Equals(Object obj)
        {
            MementoMetaInformation mmi = obj as MementoMetaInformation;
            if (mmi == null)
            {
                return false;
            }

            // Equality compares the resolved types, so reading them may trigger the type update
            // and its exceptions.
            if (Memento == null)
            {
                if (!(mmi.Memento == null))
                {
                    return false;
                }
            }
            else if (!(Memento.Equals(mmi.Memento)))
            {
                return false;
            }

            if (Originator == null)
            {
                if (!(mmi.Originator == null))
                {
                    return false;
                }
            }
            else if (!(Originator.Equals(mmi.Originator)))
            {
                return false;
            }

            return true;
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override Int32 GetHashCode()
        {
            // Hashing uses the resolved types, as Equals does, so instances equal by type hash
            // alike whatever names they were stored with.
            if (Originator == null)
            {
                if (Memento == null)
                {
                    return 0;
                }
                else
                {
                    return Memento.GetHashCode();
                }
            }
            else
            {
                return Originator.GetHashCode();
            }
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Returns a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override String ToString()
        {
            return ID + ": o (" + OriginatorRepresentation + ") m (" + MementoRepresentation + ")";
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Gets the type name of an updated (complex) type.
        /// </summary>
        /// <param name="typeRepresentation">Provides the type representation.</param>
        /// <returns>The updated type name, or the canceled marker if a contained type was canceled.</returns>
        private static String GetUpdatedComplexTypeName(String typeRepresentation)
        {
            System.Collections.Generic.List<System.Collections.Generic.List<String>> containedTypes =
                TypeHelper.ExtractContainedTypes(typeRepresentation);

            // Each contained type name is mapped through the rename table; if any part was
            // canceled, the whole type is canceled.
            for (int i = 0; i < containedTypes.Count; i++)
            {
                for (int j = 0; j < containedTypes[i].Count; j++)
                {
                    String newRepresentation = containedTypes[i][j];

                    String updatedType = Global.Core.Memento.GetUpdatedTypeRepresentationFull(newRepresentation);
                    if (!String.IsNullOrEmpty(updatedType))
                    {
                        if (updatedType.Equals(Global.Core.Memento.MementoHelper.StringRepresentationTypeCanceled))
                        {
                            return Global.Core.Memento.MementoHelper.StringRepresentationTypeCanceled;
                        }

                        containedTypes[i][j] = updatedType;
                    }
                }
            }

            // Generate back
            for (int i = (containedTypes.Count - 1); i > 0; i--)
            {
                for (int j = containedTypes[i].Count - 1; j >= 0; j--)
                {
                    int posArray;
                    int l = containedTypes[i - 1].Count - 1;
                    for (; !containedTypes[i - 1][l].Contains("[]"); l--)
                    {
                    }
                    posArray = containedTypes[i - 1][l].LastIndexOf("[]") + 1;
                    containedTypes[i - 1][l] = (containedTypes[i - 1][l].Insert(posArray, containedTypes[i][j]));
                }
            }

            return containedTypes[0][0];
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// Updates the <see cref="Originator">originator</see> and <see cref="Memento">memento</see> types with names from string representation.
        /// </summary>
        /// <exception cref="System.ArgumentException">If old names could not be resolved to types.</exception>
        private void UpdateMetaInformationTypes()
        {
            String result = "";

            // Memento
            String updateString = MementoRepresentation;

            if (!String.IsNullOrEmpty(updateString) &&
                !Global.Core.Memento.MementoHelper.StringRepresentationTypeCanceled.Equals(updateString))
            {
                result = GetUpdatedComplexTypeName(updateString);

                if (!Global.Core.Memento.MementoHelper.StringRepresentationTypeCanceled.Equals(result))
                {
                    Type myType = Global.Core.Reflection.ReflectionManager.GetType(result);
                    if (myType == null)
                        throw new ArgumentException(
                            "MementoType-StringRepresentation kann auch nicht nach update (updatedType: " + result +
                            ") in Type gewandelt werden (OriginatorType: " + OriginatorRepresentation + ", MementoType: " +
                            MementoRepresentation + ")");

                    _memento = myType;
                }

                // The stored string is replaced even when canceled, so later lookups see the
                // canceled marker and stop retrying.
                Representation[Global.Core.Memento.MementoHelper.PropertyNameMementoType].Value = result;
            }

            // Originator
            updateString = OriginatorRepresentation;

            if (!String.IsNullOrEmpty(updateString) &&
                !Global.Core.Memento.MementoHelper.StringRepresentationTypeCanceled.Equals(updateString))
            {
                result = GetUpdatedComplexTypeName(updateString);

                if (!Global.Core.Memento.MementoHelper.StringRepresentationTypeCanceled.Equals(result))
                {

                    Type myType = Global.Core.Reflection.ReflectionManager.GetType(result);
                    // An updated name that still cannot be resolved stops loading with both
                    // original strings in the message.
                    if (myType == null)
                        throw new ArgumentException("OriginatorType-StringRepresentation kann auch nicht nach update (updatedType: " +
                                                    result + ") in Type gewandelt werden (OriginatorType: " + OriginatorRepresentation +
                                                    ", MementoType: " + MementoRepresentation + ")");

                    _originator = myType;
                }

                Representation[Global.Core.Memento.MementoHelper.PropertyNameOriginatorType].Value = result;
            }
        }

        #endregion Methods
    }
}
