/*
 * Gives the shared query translator its DOTNET spelling: the constructor hands a nested lookup
 * table to the base class, and the base Create turns a meta-query into SQL text by reading
 * keywords, operators, function names, envelopes and wildcards from that table.
 * QueryFactoryFactory builds a new instance of this class for WorkspaceTypeDatabase.DotNET. The
 * table's contents are set once, in its constructor, and nothing here changes them later. Unlike
 * the ACCESS translator, this class overrides neither table nor column conversion, so the base
 * sees each particle's identifiers exactly as given.
 */
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using System;
using System.Collections.Generic;
using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;

namespace GARDETOR.Common.Database.Query
{
    /// <summary>
    /// Translator for the DOTNET workspace type; its table matches the ACCESS table entry for
    /// entry, but table and column particles pass to the base conversion unchanged.
    /// </summary>
    public class QueryFactoryDotNET : AQueryFactory
    {
        /// <summary>
        /// The table is created here and passed to the base before any Create call can run; each
        /// factory instance gets its own table with its own dictionaries, so instances share none
        /// of them.
        /// </summary>
        public QueryFactoryDotNET() : base(new MetaToDotNETTable())
        {
        }

        /// <summary>
        /// Passes straight to the base implementation; the override adds no behaviour of its own.
        /// </summary>
        public override String Create(IMetaQuery metaQuery)
        {
            // The meta-query is forwarded without any check of its own, so a null argument or an
            // unusual query is handled only by the base Create.
            return base.Create(metaQuery);
        }

        /// <summary>
        /// Must cover the same keys as the other engine tables, since the base factory reads only
        /// this table for this engine's spelling.
        /// </summary>
        class MetaToDotNETTable : AMetaToQueryTable
        {
            /// <summary>
            /// Every field is assigned in this constructor and in no other place in this class, so
            /// the table's contents are fixed as soon as the factory exists.
            /// </summary>
            public MetaToDotNETTable()
            {
                // Tags the table with the same engine value that QueryFactoryFactory switches on
                // to build this class.
                workspaceTypeDatabase = WorkspaceTypeDatabase.DotNET;
                // Open and close are separate fields, so an engine could use different characters
                // on each side; here both sides of a string value are a single quote.
                stringValueEnvelopeOpen = "'";
                stringValueEnvelopeClose = "'";
                // Brackets around names and single quotes around string values, the same envelopes
                // as the ACCESS table.
                nameEnvelopeOpen = "[";
                nameEnvelopeClose = "]";

                // Keys are listed alphabetically, with the sorting and grouping words in a second
                // block; SELECT_DISTINCT is its own keyword, while DISTINCT also appears as a
                // projection modifier further down.
                statementKeyWordsContainer = new Dictionary<StatementKeyWord, String>
                {
                    { StatementKeyWord.ALTER_DATABASE           , "ALTER DATABASE"      },
                    { StatementKeyWord.ALTER_TABLE              , "ALTER TABLE"         },
                    { StatementKeyWord.AS                       , "AS"                  },
                    { StatementKeyWord.CREATE_DATABASE          , "CREATE DATABASE"     },
                    { StatementKeyWord.CREATE_INDEX             , "CREATE INDEX"        },
                    { StatementKeyWord.CREATE_TABLE             , "CREATE TABLE"        },
                    { StatementKeyWord.DELETE                   , "DELETE"              },
                    { StatementKeyWord.DROP_INDEX               , "DROP INDEX"          },
                    { StatementKeyWord.DROP_TABLE               , "DROP TABLE"          },
                    { StatementKeyWord.FROM                     , "FROM"                },
                    { StatementKeyWord.INSERT_INTO              , "INSERT INTO"         },
                    { StatementKeyWord.INTO                     , "INTO"                },
                    { StatementKeyWord.ON                       , "ON"                  },
                    { StatementKeyWord.SELECT                   , "SELECT"              },
                    { StatementKeyWord.SELECT_DISTINCT          , "SELECT DISTINCT"     },
                    { StatementKeyWord.SET                      , "SET"                 },
                    { StatementKeyWord.UPDATE                   , "UPDATE"              },
                    { StatementKeyWord.VALUES                   , "VALUES"              },
                    { StatementKeyWord.WHERE                    , "WHERE"               },

                    { StatementKeyWord.ASC                      , "ASC"                 },
                    { StatementKeyWord.DESC                     , "DESC"                },
                    { StatementKeyWord.GROUP_BY                 , "GROUP BY"            },
                    { StatementKeyWord.HAVING                   , "HAVING"              },
                    { StatementKeyWord.ORDER_BY                 , "ORDER BY"            },
                };

                // JOIN and INNER_JOIN are separate keys with different text, so whichever one the
                // meta-query holds is written literally rather than being normalised to one form.
                joinKeyWordsContainer = new Dictionary<JoinKeyWord, String>
                {
                    { JoinKeyWord.FULL_JOIN         , "FULL JOIN"       },
                    { JoinKeyWord.INNER_JOIN        , "INNER JOIN"      },
                    { JoinKeyWord.JOIN              , "JOIN"            },
                    { JoinKeyWord.LEFT_JOIN         , "LEFT JOIN"       },
                    { JoinKeyWord.RIGHT_JOIN        , "RIGHT JOIN"      },
                };

                // UNION_ALL is a key of its own, so choosing it writes the two words "UNION ALL"
                // in one lookup instead of adding ALL to UNION.
                combinationalKeyWordsContainer = new Dictionary<CombinationalKeyWord, String>
                {
                    { CombinationalKeyWord.UNION    , "UNION"           },
                    { CombinationalKeyWord.UNION_ALL, "UNION ALL"       },
                };

                // AND and OR are stored with the comparison operators, so a condition such as a =
                // 1 AND b > 2 takes "=", "AND" and ">" from this one dictionary; NOT_EQUAL is
                // spelled "<>" and NLIKE is written as the two words "NOT LIKE".
                relationalOperatorsBinaryContainer = new Dictionary<RelationalOperatorBinary, String>
                {
                    { RelationalOperatorBinary.AND      , "AND"             },
                    { RelationalOperatorBinary.EQUAL    , "="               },
                    { RelationalOperatorBinary.GREATER  , ">"               },
                    { RelationalOperatorBinary.GEQUAL   , ">="              },
                    { RelationalOperatorBinary.IN       , "IN"              },
                    { RelationalOperatorBinary.LESS     , "<"               },
                    { RelationalOperatorBinary.LEQUAL   , "<="              },
                    { RelationalOperatorBinary.LIKE     , "LIKE"            },
                    { RelationalOperatorBinary.NLIKE    , "NOT LIKE"        },
                    { RelationalOperatorBinary.NOT_EQUAL, "<>"              },
                    { RelationalOperatorBinary.OR       , "OR"              },
                };

                // The two words surround the second and third operands, giving BETWEEN x AND y.
                relationalOperatorsTernaryContainer = new Dictionary<RelationalOperatorTernary, String[]>
                {
                    { RelationalOperatorTernary.BETWEEN  , new String[]{"BETWEEN", "AND" } },
                };

                // NULL and NOT_NULL carry the word IS in their own text, so a column c comes out
                // as c IS NOT NULL; NOT is the plain negation word.
                relationalOperatorsUnaryContainer = new Dictionary<RelationalOperatorUnary, String>
                {
                    { RelationalOperatorUnary.NOT_NULL  , "IS NOT NULL" },
                    { RelationalOperatorUnary.NULL      , "IS NULL"     },
                    { RelationalOperatorUnary.NOT       , "NOT"         }
                };

                // The engine names LEN, LCASE and UCASE stand for LENGTH, LOWER and UPPER.
                functionsZeroParameterContainer = new Dictionary<FunctionZeroParameter, String>
                {
                    { FunctionZeroParameter.AVG         , "AVG"         },
                    { FunctionZeroParameter.COUNT       , "COUNT"       },
                    { FunctionZeroParameter.FIRST       , "FIRST"       },
                    { FunctionZeroParameter.LAST        , "LAST"        },
                    { FunctionZeroParameter.LENGTH      , "LEN"         },
                    { FunctionZeroParameter.LOWER       , "LCASE"       },
                    { FunctionZeroParameter.MAX         , "MAX"         },
                    { FunctionZeroParameter.MIN         , "MIN"         },
                    { FunctionZeroParameter.SUM         , "SUM"         },
                    { FunctionZeroParameter.UPPER       , "UCASE"       },                    
                };

                // ROUND is the only one-parameter entry, so any other one-parameter function key
                // has no spelling in this table.
                functionsOneParameterContainer = new Dictionary<FunctionOneParameter, String>
                {
                    { FunctionOneParameter.ROUND        , "ROUND"       }
                };

                // FORMAT maps to the literal "NOT IMPLEMENTED", which goes into the SQL unchanged;
                // MID is the only usable entry.
                functionsTwoParameterContainer = new Dictionary<FunctionTwoParameter, String>
                {
                    { FunctionTwoParameter.FORMAT       , "NOT IMPLEMENTED" },
                    { FunctionTwoParameter.MID          , "MID"         }
                };

                // DISTINCT and TOP are the only projection modifiers listed for this engine.
                projectionModifierContainer = new Dictionary<ProjectionModifier, String>
                {
                    { ProjectionModifier.DISTINCT       , "DISTINCT"    },
                    { ProjectionModifier.TOP            , "TOP"         },
                };

                // The % and _ entries are the wildcard characters written into LIKE patterns.
                valueWildcardContainer = new Dictionary<ValueWildcard, String>
                {
                    { ValueWildcard.WILDCARD_MULTICHAR  , "%"           },
                    { ValueWildcard.WILDCARD_SINGLECHAR , "_"           },
                };
            }
        }
    }
}
