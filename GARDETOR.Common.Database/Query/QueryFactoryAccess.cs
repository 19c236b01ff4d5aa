/*
 * Supplies the Access dialect of the query factory. The constructor hands a MetaToAccessTable to
 * the AQueryFactory base, and that nested class fills the base's protected maps with Access
 * spellings of keywords, joins, operators, functions, modifiers, wildcards and quoting characters.
 * The two Convert overrides catch table and column particles, rebuild each one through the global
 * particle factory from its names and aliases only, and pass the rebuilt particle to the base
 * conversion. All dialect data is set once in the constructor and only read afterwards.
 */
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using System;
using System.Collections.Generic;
using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;

namespace GARDETOR.Common.Database.Query
{
    /// <summary>
    /// Internal, so code outside the assembly reaches it only through the IQueryFactory returned by
    /// QueryFactoryFactory.Create.
    /// </summary>
    internal class QueryFactoryAccess : AQueryFactory
    {
        /// <summary>
        /// A new MetaToAccessTable is built for each factory, so every instance gets its own set of
        /// maps rather than sharing one.
        /// </summary>
        public QueryFactoryAccess() : base(new MetaToAccessTable())
        {
        }

        /// <summary>
        /// Builds a new table particle from only TableName and TableAlias, with empty strings for
        /// the first two arguments. The base Convert therefore sees nothing else from the incoming
        /// element, and addAlias is passed through unchanged.
        /// </summary>
        protected override String Convert(IParticleTableName element, Boolean addAlias)
        {
            var tableName = Global.Database.MetaQuery.ParticleFactory.CreateTable("", "", element.TableName, element.TableAlias);
            return base.Convert(tableName, addAlias);
        }

        /// <summary>
        /// Rebuilds the column from ColumnName, TableName, AliasName and TableAlias, with empty
        /// strings in the third and fourth positions. The base Convert then formats this copy
        /// instead of the original element.
        /// </summary>
        protected override String Convert(IParticleColumn element, Boolean addAlias)
        {
            var columnName = Global.Database.MetaQuery.ParticleFactory.CreateColumn(element.ColumnName, element.TableName, "", "", element.AliasName, element.TableAlias);
            return base.Convert(columnName, addAlias);
        }

        /// <summary>
        /// Holds the Access vocabulary. Its constructor only assigns fields declared in
        /// AMetaToQueryTable and defines no members of its own.
        /// </summary>
        class MetaToAccessTable : AMetaToQueryTable
        {
            public MetaToAccessTable()
            {
                // Tags the table as Access, the same value QueryFactoryFactory switches on to pick
                // this factory.
                workspaceTypeDatabase = WorkspaceTypeDatabase.Access;
                // Sets single quotes on both sides of string values and square brackets around
                // names; the open and close characters are separate fields.
                stringValueEnvelopeOpen = "'";
                stringValueEnvelopeClose = "'";
                nameEnvelopeOpen = "[";
                nameEnvelopeClose = "]";

                // Collection initializers call Add, so a repeated key throws ArgumentException
                // when the constructor runs. An enum member left out of the list has no entry in
                // the map.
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

                // Five join kinds are listed, and each text is the enum name with its underscore
                // replaced by a space.
                joinKeyWordsContainer = new Dictionary<JoinKeyWord, String>
                {
                    { JoinKeyWord.FULL_JOIN         , "FULL JOIN"       },
                    { JoinKeyWord.INNER_JOIN        , "INNER JOIN"      },
                    { JoinKeyWord.JOIN              , "JOIN"            },
                    { JoinKeyWord.LEFT_JOIN         , "LEFT JOIN"       },
                    { JoinKeyWord.RIGHT_JOIN        , "RIGHT JOIN"      }
                };

                // UNION and UNION ALL are separate keys, so the duplicate-keeping form is chosen
                // by key rather than by a flag.
                combinationalKeyWordsContainer = new Dictionary<CombinationalKeyWord, String>
                {
                    { CombinationalKeyWord.UNION    , "UNION"           },
                    { CombinationalKeyWord.UNION_ALL, "UNION ALL"       }
                };

                // Logical AND and OR, plus IN, LIKE and NOT LIKE, share this map with the
                // comparisons. NOT_EQUAL is written as <>.
                relationalOperatorsBinaryContainer = new Dictionary<RelationalOperatorBinary, String>
                {
                    { RelationalOperatorBinary.AND      , "AND"         },
                    { RelationalOperatorBinary.EQUAL    , "="           },
                    { RelationalOperatorBinary.GREATER  , ">"           },
                    { RelationalOperatorBinary.GEQUAL   , ">="          },
                    { RelationalOperatorBinary.IN       , "IN"          },
                    { RelationalOperatorBinary.LESS     , "<"           },
                    { RelationalOperatorBinary.LEQUAL   , "<="          },
                    { RelationalOperatorBinary.LIKE     , "LIKE"        },
                    { RelationalOperatorBinary.NLIKE    , "NOT LIKE"    },
                    { RelationalOperatorBinary.NOT_EQUAL, "<>"          },
                    { RelationalOperatorBinary.OR       , "OR"          }
                };

                // The value is an array because BETWEEN takes two words. It holds "BETWEEN" at
                // index 0 and "AND" at index 1.
                relationalOperatorsTernaryContainer = new Dictionary<RelationalOperatorTernary, String[]>
                {
                    { RelationalOperatorTernary.BETWEEN  , new String[]{"BETWEEN", "AND" } },
                };

                // The NULL tests map to two-word IS forms, while NOT is the bare keyword.
                relationalOperatorsUnaryContainer = new Dictionary<RelationalOperatorUnary, String>
                {
                    { RelationalOperatorUnary.NOT_NULL  , "IS NOT NULL"     },
                    { RelationalOperatorUnary.NULL      , "IS NULL"     },
                    { RelationalOperatorUnary.NOT       , "NOT"             }
                };

                // LENGTH, LOWER and UPPER map to LEN, LCASE and UCASE, so the emitted text differs
                // from the key name. For example, LOWER yields LCASE.
                functionsZeroParameterContainer = new Dictionary<FunctionZeroParameter, String>
                {
                    { FunctionZeroParameter.AVG         , "AVG"             },
                    { FunctionZeroParameter.COUNT       , "COUNT"           },
                    { FunctionZeroParameter.FIRST       , "FIRST"           },
                    { FunctionZeroParameter.LAST        , "LAST"            },
                    { FunctionZeroParameter.LENGTH      , "LEN"             },
                    { FunctionZeroParameter.LOWER       , "LCASE"           },
                    { FunctionZeroParameter.MAX         , "MAX"             },
                    { FunctionZeroParameter.MIN         , "MIN"             },
                    { FunctionZeroParameter.SUM         , "SUM"             },
                    { FunctionZeroParameter.UPPER       , "UCASE"           },                    
                };

                // ROUND is the only key in this map.
                functionsOneParameterContainer = new Dictionary<FunctionOneParameter, String>
                {
                    { FunctionOneParameter.ROUND        , "ROUND"           }   
                };

                functionsTwoParameterContainer = new Dictionary<FunctionTwoParameter, String>
                {
                    { FunctionTwoParameter.FORMAT       , "NOT IMPLEMENTED" },
                    { FunctionTwoParameter.MID          , "MID"             }
                };

                // DISTINCT appears here as a modifier and also inside the SELECT_DISTINCT
                // statement keyword.
                projectionModifierContainer = new Dictionary<ProjectionModifier, String>
                {
                    { ProjectionModifier.DISTINCT       , "DISTINCT"        },
                    { ProjectionModifier.TOP            , "TOP"             },
                };

                // The multi-character wildcard is % and the single-character wildcard is _.
                valueWildcardContainer = new Dictionary<ValueWildcard, String>
                {
                    { ValueWildcard.WILDCARD_MULTICHAR  , "%"   },
                    { ValueWildcard.WILDCARD_SINGLECHAR , "_"   },
                };
            }
        }
    }
}
