namespace GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition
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
        GROUP_BY = 29
    }
}
