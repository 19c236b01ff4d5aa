/*
 * A literal value particle held as one or more parts together with its type, usable in conditions.
 */
#region Using Directives

using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IParticleValue : IParticle, IMetaQuery, IElementCondition
    {
        #region Properties

        IEnumerable ValueParts { get; }

        System.Type Type { get; }

        #endregion Properties
    }
}
