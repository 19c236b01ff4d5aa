namespace GARDETOR.Common.Database.MetaQuery
{
    public static partial class MetaQueryDefinition
    {
    /// <summary>
    /// The wildcards usable in values.
    /// </summary>
    public enum ValueWildcard
    {
        /// <summary>
        /// SingleCharacter is 0 and so is the default wildcard.
        /// </summary>
        SingleCharacter = 0,
        MultipleCharacters = 1,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        WILDCARD_SINGLECHAR = SingleCharacter,
        oneCharacter = SingleCharacter,
        WILDCARD_MULTICHAR = MultipleCharacters,
        multipleCharacters = MultipleCharacters,
        ARBITRARY_STRING = MultipleCharacters
    }
    }
}
