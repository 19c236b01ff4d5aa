/*
 * Builds Additional instances for each combination of GROUP BY, HAVING and ORDER BY that
 * Additional offers. The string overloads first turn each column name into a column particle
 * through the injected particle factory, keeping the order of the names, and then call the
 * matching Additional constructor. The other overloads pass their arguments straight through.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
  internal class AdditionalFactory : IAdditionalFactory
  {
    private IParticleFactory _particleFactory;

    public AdditionalFactory(IParticleFactory particleFactory)
    {
      _particleFactory = particleFactory;
    }


    #region IAdditionalFactory Members

    public IAdditional Create(IParticleColumn[] groupBy)
    {
      return new Additional(groupBy);
    }

    /// <summary>
    /// Names map index for index to particles, so ["a","b"] yields two particles in that order. An
    /// empty array gives an empty GROUP BY, which still counts as present, while a null array
    /// throws when its Length is read.
    /// </summary>
    public IAdditional Create(string[] groupBy)
    {
      IParticleColumn[] groupByParticles;

      groupByParticles = new ParticleColumn[groupBy.Length];

      for (int i = 0; i < groupBy.Length; i++)
      {
        groupByParticles[i] = _particleFactory.CreateColumn(groupBy[i]);
      }

      return new Additional(groupByParticles);
    }

    public IAdditional Create(IOrderBy[] orderBy) 
    {
      return new Additional(orderBy);
    }


    public IAdditional Create(IParticleColumn[] groupBy, ICondition having)
    {
      return new Additional(groupBy, having);
    }

    public IAdditional Create(string[] groupBy, ICondition having)
    {
      IParticleColumn[] groupByParticles;

      groupByParticles = new ParticleColumn[groupBy.Length];

      for (int i = 0; i < groupBy.Length; i++)
      {
        groupByParticles[i] = _particleFactory.CreateColumn(groupBy[i]);
      }

      return new Additional(groupByParticles, having);
    }
    
    public IAdditional Create(ICondition having)
    {
      return new Additional(having);
    }


    public IAdditional Create(IParticleColumn[] groupBy, ICondition having, IOrderBy[] orderBy)
    {
      return new Additional(groupBy, having, orderBy);
    }

    public IAdditional Create(string[] groupBy, ICondition having, IOrderBy[] orderBy)
    {
      IParticleColumn[] groupByParticles;

      groupByParticles = new ParticleColumn[groupBy.Length];

      for (int i = 0; i < groupBy.Length; i++)
      {
        groupByParticles[i] = _particleFactory.CreateColumn(groupBy[i]);
      }

      return new Additional(groupByParticles, having, orderBy);
    }

    #endregion

  }
}
