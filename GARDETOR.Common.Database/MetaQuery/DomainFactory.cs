/*
 * Builds Domain instances. Table names and subqueries are first turned into domain elements by the
 * injected particle factory, while elements that are already built are wrapped directly. A single
 * name goes through the array overload as a one-element array.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
  internal class DomainFactory : IDomainFactory
  {
    private IParticleFactory particleFactory;

    public DomainFactory(IParticleFactory particleFactory)
    {
      this.particleFactory = particleFactory;
    }


    #region IDomain Members

    public IDomain Create(string domain)
    {
      return Create(new string[] { domain });
    }

    public IDomain Create(string[] domains)
    {
      IElementDomain[] particleDomains;

      particleDomains = particleFactory.CreateTable(domains);

      return new Domain(particleDomains);
    }

    public IDomain Create(IStatement statement, string statementAlias)
    {
      return new Domain(particleFactory.CreateTable(statement, statementAlias));
    }

    public IDomain Create(IElementDomain domain)
    {
      return new Domain(domain);
    }

    public IDomain Create(IElementDomain[] domains)
    {
      return new Domain(domains);
    }

    #endregion
  }
}
