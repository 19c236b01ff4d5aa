// Stand-in for DevExpress.Data, DevExpress.Export and DevExpress.XtraPrinting (the types the grid's columns, summaries and
// exports name): how a column gets its data, the summary kinds, and the export options.
namespace DevExpress.Data
{
    /// <summary>How a column gets its values: Bound reads the field of the row; the others come from CustomUnboundColumnData.</summary>
    public enum UnboundColumnType { Bound, Object }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom }
}

namespace DevExpress.Export
{
    public enum ExportType { Default, WYSIWYG }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>Options of an export to .xlsx.</summary>
    public class XlsxExportOptionsEx
    {
        public DevExpress.Export.ExportType ExportType { get; set; }
    }

    /// <summary>Options of an export to .csv.</summary>
    public class CsvExportOptionsEx
    {
        public DevExpress.Export.ExportType ExportType { get; set; }
    }
}

namespace DevExpress.Data
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>Reads the rows of a data source (a list, a DataTable, a DataView...) and the fields of a row.</summary>
    internal static class DataHelper
    {
        /// <summary>The rows of the data source (a DataTable gives its DataView); null for none.</summary>
        public static IList GetList(object dataSource)
        {
            if (dataSource == null)
            {
                return null;
            }
            IList list = ListBindingHelper.GetList(dataSource) as IList;
            if (list != null)
            {
                return list;
            }
            IEnumerable enumerable = dataSource as IEnumerable;
            if (enumerable != null)
            {
                ArrayList copy = new ArrayList();
                foreach (object item in enumerable)
                {
                    copy.Add(item);
                }
                return copy;
            }
            return null;
        }

        /// <summary>The fields of the rows of the list.</summary>
        public static PropertyDescriptorCollection GetFields(IList list)
        {
            return ListBindingHelper.GetListItemProperties(list);
        }

        /// <summary>The value of a field of the row; a path "A.B" reads B of A. Null when the row lacks the field.</summary>
        public static object GetValue(object row, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return row;
            }
            object current = row;
            foreach (string name in path.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }
                PropertyDescriptor property = TypeDescriptor.GetProperties(current)[name];
                if (property == null)
                {
                    return null;
                }
                current = property.GetValue(current);
            }
            return current;
        }

        /// <summary>Writes a field of the row (converting the value to the field's type); false when the row lacks it.</summary>
        public static bool SetValue(object row, string path, object value)
        {
            int last = path.LastIndexOf('.');
            object owner = last < 0 ? row : GetValue(row, path.Substring(0, last));
            PropertyDescriptor property = owner == null ? null : TypeDescriptor.GetProperties(owner)[path.Substring(last + 1)];
            if (property == null || property.IsReadOnly)
            {
                return false;
            }
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value != null && !type.IsInstanceOfType(value))
            {
                value = value is string && ((string)value).Length == 0 ? null
                    : TypeDescriptor.GetConverter(type).CanConvertFrom(value.GetType()) ? TypeDescriptor.GetConverter(type).ConvertFrom(value)
                    : Convert.ChangeType(value, type);
            }
            property.SetValue(owner, value);
            return true;
        }
    }
}
