/*
 * Represents a null value; both IParticleValue members throw NotSupportedException, so callers
 * must check for IParticleValueNull first. Every IParticleValueNull compares equal to any other,
 * matching the constant zero hash.
 */
using System;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ParticalValueNull : IParticleValueNull
	{
		#region IParticleValue

		public System.Collections.IEnumerable ValueParts
		{
			get { throw new NotSupportedException("ParticalValueNull hat keine Values"); }
		}

		public Type Type
		{
			get { throw new NotSupportedException("ParticalValueNull hat keinen Type"); }
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			if ((obj is IParticleValueNull) == false)
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			return 0;
		}
	}
}
