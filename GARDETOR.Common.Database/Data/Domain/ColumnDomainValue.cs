using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Ein <see cref="IProperty"/>-Objekt, das die Attribute eines <see cref="IColumnDomainValue"/> repräsentiert.
	/// </summary>
    public class ColumnDomainValue
        : Property,
        IColumnDomainValue
    {
		/// <summary>
		/// Name is the display text and value is the stored value.
		/// </summary>
		public ColumnDomainValue(string name, object value) : base(name, value) { }
	}
}
