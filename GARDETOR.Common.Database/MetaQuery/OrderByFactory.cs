/*
 * Creates OrderBy entries in three variants (unspecified, ascending and descending), each from
 * either a column particle or a column name string. The string forms hand the dotted name to the
 * injected particle factory's CreateColumn, so parsing rules and errors come from there.
 */
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class OrderByFactory : IOrderByFactory
	{
		private IParticleFactory _particleFactory;

		public OrderByFactory(IParticleFactory particleFactory)
		{
			_particleFactory = particleFactory;
		}

		public IOrderBy Create(string columnName)
		{
			// Passing false for both flags yields an entry with no explicit direction.
			return new OrderBy(_particleFactory.CreateColumn(columnName), false, false);
		}

		public IOrderBy Create(IParticleColumn column)
		{
			return new OrderBy(column, false, false);
		}

		public IOrderBy CreateAscending(string columnName)
		{
			return new OrderBy(_particleFactory.CreateColumn(columnName), true, false);
		}

		public IOrderBy CreateAscending(IParticleColumn column)
		{
			return new OrderBy(column, true, false);
		}

		public IOrderBy CreateDescending(string columnName)
		{
			return new OrderBy(_particleFactory.CreateColumn(columnName), false, true);
		}

		public IOrderBy CreateDescending(IParticleColumn column)
		{
			return new OrderBy(column, false, true);
		}
	}
}
