/*
 * Holds a value as a sequence of parts with a single type, as built by
 * ParticleFactory.CreateValue. Equality requires the same type and the same parts in the same
 * order, compared element by element after both sequences are materialised into lists.
 */
using System;
using System.Collections;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ParticleValue : IParticleValue
	{
		private IEnumerable _valueParts;
		private Type _type;

		public ParticleValue(IEnumerable valueParts, Type type)
		{
			_valueParts = valueParts;
			_type = type;
		}

		#region IParticleValue

		public IEnumerable ValueParts
		{
			get { return _valueParts; }
		}

		#endregion

		#region IParticleValue

		public Type Type
		{
			get { return _type; }
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			var castObj = obj as IParticleValue;

			if (castObj == null)
				return false;

			// The type check comes first, so the sequences are only enumerated once the types
			// already match.
			if (Type.Equals(castObj.Type) == false)
				return false;

			var thisList = TypeConversionHelper.EnumerableToList(this.ValueParts);
			var objList = TypeConversionHelper.EnumerableToList(castObj.ValueParts);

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
