/*
 * Builds a column schema from a System.Data DataColumn. The name, type, nullability, read-only
 * flag and default maximum length come from the column itself. Alias, description, numeric and
 * scale precision, character length and the system-column flag come from the column's
 * ExtendedProperties under the keys declared below, with defaults when a key is missing. The null
 * value is fixed to DBNull.Value. The foreign-key source is read from a dictionary stored in the
 * owning table's ExtendedProperties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET {
    internal class DataColumnDotNETWrapper: AColumnSchema, IMementoOriginator {
        internal const string ExtendedPropertyNameAliasName = "AliasName";
        internal const string ExtendedPropertyNameDescription = "Description";
        internal const string ExtendedPropertyNameNumericPrecision = "NumericPrecision";
        internal const string ExtendedPropertyNameScalePrecision = "ScalePrecision";
        internal const string ExtendedPropertyNameCharMaxLength = "CharMaxLength";
        internal const string ExtendedPropertyNameIsSystemColumn = "IsSystemColumn";

        internal DataColumn _wrappedDataColumn;

        /// <summary>
        /// Alias and description are read with "as string", so a value that is not a string becomes
        /// null. The integer properties are unboxed with (int), so a value stored as any other
        /// type, for example a long, throws InvalidCastException. Missing precisions default to -1.
        /// A missing CharMaxLength falls back to DataColumn.MaxLength, which is -1 for an unlimited
        /// column.
        /// </summary>
        public DataColumnDotNETWrapper(DataColumn dataColumnToWrap, ITableSchema tableSchema):
            base(dataColumnToWrap.ColumnName,
                (dataColumnToWrap.ExtendedProperties.ContainsKey(ExtendedPropertyNameAliasName) ? dataColumnToWrap.ExtendedProperties[ExtendedPropertyNameAliasName] as string : null),
                dataColumnToWrap.DataType,
                (dataColumnToWrap.ExtendedProperties.ContainsKey(ExtendedPropertyNameDescription) ? dataColumnToWrap.ExtendedProperties[ExtendedPropertyNameDescription] as string : null),
                dataColumnToWrap.AllowDBNull,
                System.DBNull.Value,
                (dataColumnToWrap.ExtendedProperties.ContainsKey(ExtendedPropertyNameNumericPrecision) ? (int)dataColumnToWrap.ExtendedProperties[ExtendedPropertyNameNumericPrecision] : -1),
                (dataColumnToWrap.ExtendedProperties.ContainsKey(ExtendedPropertyNameScalePrecision) ? (int)dataColumnToWrap.ExtendedProperties[ExtendedPropertyNameScalePrecision] : -1),
                dataColumnToWrap.ReadOnly,
                (dataColumnToWrap.ExtendedProperties.ContainsKey(ExtendedPropertyNameCharMaxLength) ? (int)dataColumnToWrap.ExtendedProperties[ExtendedPropertyNameCharMaxLength] : dataColumnToWrap.MaxLength),
                (dataColumnToWrap.ExtendedProperties.ContainsKey(ExtendedPropertyNameIsSystemColumn) ? (bool)dataColumnToWrap.ExtendedProperties[ExtendedPropertyNameIsSystemColumn] : false),
                null) {

            this._wrappedDataColumn = dataColumnToWrap;
            // The ordinal is copied once at construction, so it does not follow later reordering
            // of the table's columns.
            this._ordinalPosition = dataColumnToWrap.Ordinal;
            this._tableSchema = tableSchema;

            // foreignkey source holen
            DataTable dataTable = dataColumnToWrap.Table;
            // A column that is not attached to a table gets no foreign-key source.
            if(dataTable != null)
            {
                if(dataTable.ExtendedProperties.ContainsKey("ForeignKeySourceDictionary")) {
                    Dictionary<IColumnIdentifier, IColumnIdentifier> tempDict = dataTable.ExtendedProperties["ForeignKeySourceDictionary"] as Dictionary<IColumnIdentifier, IColumnIdentifier>;
                    // The dictionary maps a column identifier to the identifier of the column it
                    // references. The lookup therefore depends on the equality and hashing of
                    // IColumnIdentifier.
                    if(tempDict.ContainsKey(this.ColumnIdentifier)){
                        this._foreignKeySource = tempDict[this.ColumnIdentifier];
                    }
                }
            }
        }
    }
}
