/*
 * Holds a sequence of values with one declared type, taken as given by
 * ParticleFactory.CreateValueList. Equality requires an equal type and equal elements in the same
 * order, so [1, 2] differs from [2, 1].
 */
using System;
using System.Collections;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ParticleValueList : IParticleValueList
	{
		private IEnumerable _values;
		private Type _type;

		public ParticleValueList(IEnumerable values, Type type)
		{
			_values = values;
			_type = type;
		}

		#region IParticleValueList

		public IEnumerable Values
		{
			get { return _values; }
		}

		#endregion

		#region IParticleValueList

		public Type Type
		{
			get { return _type; }
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			var castObj = obj as IParticleValueList;

			if (castObj == null)
				return false;

			if (Type.Equals(castObj.Type) == false)
				return false;

			// Both sequences are copied into lists so their counts can be compared before the
			// position-by-position check.
			var thisList = TypeConversionHelper.EnumerableToList(this.Values);
			var objList = TypeConversionHelper.EnumerableToList(castObj.Values);

			if (thisList.Count != objList.Count)
				return false;

			for (int i = 0; i < thisList.Count; i++)
			{
				if (CompareHelper.CompareUsingEqualsConsideringNull(thisList[i], objList[i]) == false)
					return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
