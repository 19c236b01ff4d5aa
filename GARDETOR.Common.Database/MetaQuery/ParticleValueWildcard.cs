/*
 * Wraps one ValueWildcard enum member so it can sit among the parts of a particle value, where
 * ParticleFactory.CreateValue skips it when choosing the value type. Two wildcards are equal when
 * their enum members are equal.
 */
using System;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ParticleValueWildcard : IParticleValueWildcard
	{
		private MetaQueryDefinition.ValueWildcard _valueWildcard;

		public ParticleValueWildcard(MetaQueryDefinition.ValueWildcard valueWildcard)
		{
			_valueWildcard = valueWildcard;
		}

		#region IParticleValueWildcard

		public MetaQueryDefinition.ValueWildcard ValueWildcard
		{
			get { return _valueWildcard; }
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			var castObj = obj as IParticleValueWildcard;

			if (castObj == null)
				return false;

			return this.ValueWildcard.Equals(castObj.ValueWildcard);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
