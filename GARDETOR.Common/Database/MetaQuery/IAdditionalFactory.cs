/*
 * Builds IAdditional from group-by, having and order-by parts in several combinations. Group-by
 * columns can be given as IParticleColumn objects or as plain names.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IAdditionalFactory
    {
        IAdditional Create(IParticleColumn[] groupBy);
        IAdditional Create(string[] groupBy);

        IAdditional Create(IOrderBy[] orderBy);

        IAdditional Create(IParticleColumn[] groupBy, ICondition having);
        IAdditional Create(string[] groupBy, ICondition having);
        IAdditional Create(ICondition having);
        
        IAdditional Create(IParticleColumn[] groupBy, ICondition having, IOrderBy[] orderBy);
        IAdditional Create(string[] groupBy, ICondition having, IOrderBy[] orderBy);
    }
}
