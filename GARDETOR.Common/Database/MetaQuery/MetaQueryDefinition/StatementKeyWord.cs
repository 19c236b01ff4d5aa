namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// The key words of the meta query, one enumeration each (declared across the files of this folder).
    /// </summary>
    public static partial class MetaQueryDefinition
    {
    /// <summary>
    /// The statement key words.
    /// </summary>
    public enum StatementKeyWord
    {
        NONE = -1,
        /// <summary>
        /// RAW is 0 and so is the default value of this enumeration. An unset statement key word
        /// reads as RAW, not NONE.
        /// </summary>
        RAW = 0,
        SELECT = 1,
        UPDATE = 2,
        DELETE = 3,
        INSERT_INTO = 4,
        SELECT_DISTINCT = 5,
        CREATE_DATABASE = 6,
        ALTER_DATABASE = 7,
        CREATE_TABLE = 8,
        ALTER_TABLE = 9,
        DROP_TABLE = 10,
        CREATE_INDEX = 11,
        DROP_INDEX = 12,
        FROM = 13,
        WHERE = 14,
        VALUES = 15,
        SET = 16,
        AS = 17,
        /// <summary>
        /// The numbers jump from 17 to 23 because 18 to 22 belong to the join key words.
        /// </summary>
        ON = 23,
        INTO = 24,
        ORDER_BY = 25,
        ASC = 26,
        DESC = 27,
        HAVING = 28,
        GROUP_BY = 29,
        /// <summary>
        /// Values only the query factory uses; they continue after the highest number above.
        /// </summary>
        OutputInto = 30,
        DeleteAll = 31,
        Insert = 32,
        Truncate = 33,
        Union = 34,
        Intersect = 35,
        Except = 36,
        Merge = 37,
        /// <summary>
        /// The other spellings used by the query factory and the dialect tables; each has the value of
        /// the member it names, so lookups keyed by value find it.
        /// </summary>
        Select = SELECT,
        select = SELECT,
        selectDistinct = SELECT_DISTINCT,
        Delete = DELETE,
        delete = DELETE,
        Update = UPDATE,
        update = UPDATE,
        InsertInto = INSERT_INTO,
        insert = INSERT_INTO,
        From = FROM,
        from = FROM,
        Where = WHERE,
        where = WHERE,
        Alias = AS,
        alias = AS,
        On = ON,
        on = ON,
        Order = ORDER_BY,
        orderBy = ORDER_BY,
        Group = GROUP_BY,
        groupBy = GROUP_BY,
        Having = HAVING,
        having = HAVING,
        Ascending = ASC,
        asc = ASC,
        Descending = DESC,
        desc = DESC,
        values = VALUES,
        set = SET,
        into = INTO,
        CreateTable = CREATE_TABLE,
        AlterTable = ALTER_TABLE,
        DropTable = DROP_TABLE,
        CreateIndex = CREATE_INDEX,
        DropIndex = DROP_INDEX,
        CreateDatabase = CREATE_DATABASE,
        AlterDatabase = ALTER_DATABASE,
        Raw = RAW,
        Statement = RAW,
        None = NONE
    }
    }
}
