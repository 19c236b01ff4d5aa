using GARDETOR.Common.Core.Data;
using System.Collections;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
	/// <summary>
	/// Copies values between a data row and a property set, matching row columns to properties by
	/// column name.
	/// </summary>
	public static class DatabaseHelper
	{
      /// <summary> Copies the data row to property set. </summary>
      /// <param name="dataRow"> The data row. </param>
      /// <param name="propertySet"> The property set. </param>
      public static void CopyDataRowToPropertySet(IDataRow dataRow, IPropertySet propertySet)
      {
         // copy all properties that the propertySet provides into the propertySet
         foreach (IColumnSchema columnSchema in (IEnumerable)dataRow.ColumnSchemas)
         {
            // if the property set contains this property, we set the value by getting it form the actual dataRow
            if (propertySet.Contains(columnSchema.ColumnIdentifier.ColumnName))
            {
               // Only row columns with a same-named property are copied. Properties without a
               // matching column are left unchanged.
               propertySet[columnSchema.ColumnIdentifier.ColumnName].Value = dataRow[columnSchema.ColumnIdentifier];
            }
         }
      }

      /// <summary> Copies the property set to data row. </summary>
      /// <param name="dataRow"> The data row. </param>
      /// <param name="propertySet"> The property set. </param>
      public static void CopyPropertySetToDataRow(IDataRow dataRow, IPropertySet propertySet)
      {
         // copy all properties that the propertySet provides into the dataRow
         foreach (IColumnSchema columnSchema in (IEnumerable)dataRow.ColumnSchemas)
         {
            // if the property set contains this property, we set the value by getting it form the propertySet
            if (propertySet.Contains(columnSchema.ColumnIdentifier.ColumnName))
            {
               // The reverse direction. The value is assigned as stored, with no conversion here.
               dataRow[columnSchema.ColumnIdentifier] = propertySet[columnSchema.ColumnIdentifier.ColumnName].Value;
            }
         }
      }
	}
}
