/*
 * Concrete schema column that adds nothing to AColumnSchemaDotNET. Its three constructors take
 * explicit settings, copy another IColumnSchema, or read a plain DataColumn with its extended
 * properties. ColumnSchemaCollectionDotNET creates this type for added columns.
 */
using System;

namespace GARDETOR.Common.Database.Schema
{
    internal class ColumnSchemaDotNET : AColumnSchemaDotNET, GARDETOR.Common.Core.Data.IMementoOriginator
    {
        #region Public Constructors

        public ColumnSchemaDotNET(string columnName, string aliasName, Type dataType, string description, bool isNullable, int numericPrecision, int scalePrecision, bool isReadOnly, int charMaxLength, bool isSystemColumn)
            : base(columnName, aliasName, dataType, description, isNullable, numericPrecision, scalePrecision, isReadOnly, charMaxLength, isSystemColumn)
        {
        }

        public ColumnSchemaDotNET(IColumnSchema columnSchema)
            : base(columnSchema)
        {
        }

        public ColumnSchemaDotNET(System.Data.DataColumn dataColumn)
            : base(dataColumn)
        {
        }

        #endregion Public Constructors
    }
}
