using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Klasse zur Übersetzung der <see cref="IColumnSchema.ColumnDomain"/>-Werte aus n nach 2 Werten, die mit Wahrheitswerten assoziiert werden.
	/// </summary>
	public class ColumnDomainValueListBoolAdapter
	{
		#region Felder

		private IColumnDomainValueList _columnDomainValueCollection;
		private bool _returnNullValue;
		/// <summary>
		/// Names are compared against these lists ignoring case under the current culture.
		/// </summary>
		private static List<string> POSITIVEVALUES = new List<string>() { "Yes", "Ja", "True", "Wahr", "Positive", "Positiv", "1" };
		private static List<string> NEGATIVEVALUES = new List<string>() { "No", "Nein", "False", "Falsch", "Negative", "Negativ", "0" };

		private List<object> _columnDomainValues = new List<object>();
		/// <summary>
		/// The result is computed once and cached, so later changes to the value list are not seen.
		/// </summary>
		private bool? _canMapToBool = null;
		#endregion //Felder

		#region Konstruktoren

		public ColumnDomainValueListBoolAdapter(IColumnDomainValueList columnDomainValueList, bool returnNullValue)
		{
			_returnNullValue = returnNullValue;
			_columnDomainValueCollection = columnDomainValueList;

			foreach (object columnDomainValue in columnDomainValueList.DomainValues) _columnDomainValues.Add(columnDomainValue);
		}

		#endregion //Konstruktoren

		#region Eigenschaften

		public bool CanMapToBool
		{
			get
			{
				if (_canMapToBool.HasValue) return _canMapToBool.Value;

				// Mapping is possible only with exactly two entries, one with a positive name and
				// one with a negative name. A single entry named both ways cannot occur, because
				// the lists do not overlap.
				if (_columnDomainValues.Count == 2)             // genau 2 Werten vorhanden
				{
					bool isPositiveValue = false;
					bool isNegativeValue = false;

					IColumnDomainValue colValue1 = _columnDomainValues[0] as IColumnDomainValue;
					IColumnDomainValue colValue2 = _columnDomainValues[1] as IColumnDomainValue;

					isPositiveValue = IsPositiveValue(colValue1) || IsPositiveValue(colValue2);
					isNegativeValue = IsNegativeValue(colValue1) || IsNegativeValue(colValue2);
					_canMapToBool = isPositiveValue & isNegativeValue;
				}
				else
				{
					_canMapToBool = false;
				}

				return _canMapToBool.Value;
			}
		}
		#endregion //Eigenschaften

		#region Methoden

		private bool IsPositiveValue(IColumnDomainValue columnDomainValue)
		{
			foreach (string v in POSITIVEVALUES) if (v.Equals(columnDomainValue.Name, StringComparison.CurrentCultureIgnoreCase)) return true;
			return false;
		}

		private bool IsNegativeValue(IColumnDomainValue columnDomainValue)
		{
			foreach (string v in NEGATIVEVALUES) if (v.Equals(columnDomainValue.Name, StringComparison.CurrentCultureIgnoreCase)) return true;
			return false;
		}

		/// <summary>
		/// Liefert nur dann Werte von <c>true</c> / <c>false</c> wenn die nachfolgenden Bedingungen erfüllt werden:
		/// Konfiguriert sind genau 2 Werte
		/// Einer der Werte (im Memento) muss einen positiven Namen wie "Ja" bzw. "Yes" haben
		/// der andere Wert muss einen negativen Namen wie "Nein" bzw "No" haben
		/// </summary>
		/// <param name="valueObject"></param>
		/// <returns></returns>
		public bool? GetBoolValue(object valueObject)
		{
			// Throws when the domain cannot be mapped, even for a null input.
			if (!CanMapToBool) throw new NotSupportedException();

			if (_returnNullValue && valueObject == null) return null;

			bool? result = null;

			foreach (IColumnDomainValue columnDomainValue in _columnDomainValues)
			{
				// A null entry value would throw here. A value that matches no entry gives false,
				// and so does null when returnNullValue is off.
				if (columnDomainValue.Value.Equals(valueObject))
				{
					result = IsPositiveValue(columnDomainValue);
					break;
				}
			}

			return result == null ? false : result.Value;
		}

		/// <summary>
		/// Liefert nur dann den Domänenwert zu <c>true</c> / <c>false</c> wenn die nachfolgenden Bedingungen erfüllt werden:
		/// Konfiguriert sind genau 2 Werte
		/// Einer der Werte (im Memento) muss einen positiven Namen wie "Ja" bzw. "Yes" haben
		/// der andere Wert muss einen negativen Namen wie "Nein" bzw "No" haben
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public object GetDomainValue(bool? value)
		{
			// Null maps to null. True and false map to the stored value of the entry with a
			// positive or negative name respectively.
			if (!value.HasValue) return null;
			if (value.Value) return GetPositiveValue();
			return GetNegativeValue();
		}

		private object GetPositiveValue()
		{
			if(!CanMapToBool) throw new NotSupportedException();

			foreach (IColumnDomainValue columnDomainValue in _columnDomainValues)
			{
				if (IsPositiveValue(columnDomainValue)) return columnDomainValue.Value;
			}

			return null;
		}

		private object GetNegativeValue()
		{
			if (!CanMapToBool) throw new NotSupportedException();

			foreach (IColumnDomainValue columnDomainValue in _columnDomainValues)
			{
				if (IsNegativeValue(columnDomainValue)) return columnDomainValue.Value;
			}

			return null;
		}

		#endregion //Methoden
	}
}
