namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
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
        MultipleCharacters = 1
    }
}
