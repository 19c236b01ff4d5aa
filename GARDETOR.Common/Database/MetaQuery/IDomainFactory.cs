/*
 * Builds an IDomain from names, from domain elements, or from a sub-statement given an alias.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IDomainFactory
    {
        IDomain Create(string domain);
        IDomain Create(string[] domains);

        IDomain Create(IStatement statement, string statementAlias);

        IDomain Create(IElementDomain domain);
        IDomain Create(IElementDomain[] domains);
    }
}
