/*
 * Describes the projected elements of a query with an optional modifier and an optional parameter
 * value, all fixed at construction. The shorter constructors chain into the full one, supplying -1
 * as the modifier when none is given and null as the parameter. Equality compares modifier and
 * parameter, then the element arrays by length and position, so element order matters.
 */
using System;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class Projection : IProjection
	{
		private IElementProjection[] _projectionElements;
		private MetaQueryDefinition.ProjectionModifier _projectionModifier;
		private IParticleValue _parameter;

		/// <summary>
		/// Without a modifier the value -1 is stored, and equality compares it like any other
		/// modifier value.
		/// </summary>
		public Projection(IElementProjection[] projectionElements)
			: this((MetaQueryDefinition.ProjectionModifier)(-1), (IParticleValue)null, projectionElements)
		{
		}

		public Projection(MetaQueryDefinition.ProjectionModifier projectionModifier, IElementProjection[] projectionElements)
			: this(projectionModifier, (IParticleValue)null, projectionElements)
		{
		}

		public Projection(MetaQueryDefinition.ProjectionModifier projectionModifier, IParticleValue parameter, IElementProjection[] projectionElements)
		{
			_projectionModifier = projectionModifier;
			_parameter = parameter;
			_projectionElements = projectionElements;
		}

		#region IProjection

		public IElementProjection[] Elements
		{
			get { return _projectionElements; }
		}

		public MetaQueryDefinition.ProjectionModifier ProjectionModifier
		{
			get { return _projectionModifier; }
		}

		#endregion

		public IParticleValue Parameter
		{
			get { return _parameter; }
		}

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			var castObj = obj as IProjection;

			if (castObj == null)
				return false;

			if (CompareHelper.CompareUsingEqualsConsideringNull(this.ProjectionModifier, castObj.ProjectionModifier) == false
				|| CompareHelper.CompareUsingEqualsConsideringNull(this.Parameter, castObj.Parameter) == false)
				return false;

			// Length is compared before the loop so that indexing castObj.Elements[i] stays in
			// range.
			if (this.Elements.Length != castObj.Elements.Length)
				return false;

			for (int i = 0; i < this.Elements.Length; i++)
			{
				if (CompareHelper.CompareUsingEqualsConsideringNull(this.Elements[i], castObj.Elements[i]) == false)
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
