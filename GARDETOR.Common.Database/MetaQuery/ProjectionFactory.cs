/*
 * Builds Projection objects for IProjectionFactory from one element or an array of elements, with
 * or without a modifier and parameter. The injected particle factory is used only to wrap a raw
 * parameter object into a particle value before construction.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ProjectionFactory : IProjectionFactory
	{
		private IParticleFactory _particleFactory;

		public ProjectionFactory(IParticleFactory particleFactory)
		{
			_particleFactory = particleFactory;
		}

		#region IProjectionFactory

		public IProjection Create(IElementProjection projectionElement)
		{
			// A single element becomes a one-element array, and no modifier is set.
			return this.Create(new IElementProjection[] { projectionElement });
		}

		public IProjection Create(IElementProjection[] projectionElements)
		{
			var projDef = new Projection(projectionElements);

			return projDef;
		}

		public IProjection Create(MetaQueryDefinition.ProjectionModifier projectionModifier, IElementProjection[] projectionElements)
		{
			var projDef = new Projection(projectionModifier, projectionElements);

			return projDef;
		}

		public IProjection Create(MetaQueryDefinition.ProjectionModifier projectionModifier, object parameter, IElementProjection[] projectionElements)
		{
			// A null parameter becomes a ParticalValueNull, so Parameter is non-null here, unlike
			// the overloads that take no parameter.
			var particleValue = _particleFactory.CreateValue(parameter);
			var projDef = new Projection(projectionModifier, particleValue, projectionElements);

			return projDef;
		}

		public IProjection Create(MetaQueryDefinition.ProjectionModifier projectionModifier, IParticleValue parameter, IElementProjection[] projectionElements)
		{
			var projDef = new Projection(projectionModifier, parameter, projectionElements);

			return projDef;
		}

		#endregion
	}
}
