/*
 * A list of literal values with one declared type, for use as a condition element.
 */
#region Using Directives

using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IParticleValueList : IParticle, IMetaQuery, IElementCondition
    {
        #region Properties

        IEnumerable Values { get; }

        System.Type Type { get; }

        #endregion Properties
    }
}
