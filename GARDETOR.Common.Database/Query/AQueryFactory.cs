/*
 * Turns a meta-query object tree into SQL text by recursive descent. Create checks that the
 * authorization manager is initialized and passes the root to Convert(IMetaQuery), which picks an
 * overload by the node's runtime interface; each overload converts its children the same way and
 * splices the pieces together. Keywords, operators, function names, envelopes and wildcards all
 * come from the IMetaToQueryTable translator, while values are formatted with a fixed English
 * culture and escaped by doubling the closing string envelope. The defineAlias flag decides
 * whether an alias is declared (projection, FROM, JOIN) or only referenced (conditions, grouping,
 * ordering).
 */
namespace GARDETOR.Common.Database.Query {
    using System.Text;
    using GARDETOR.Common.Core;
    using GARDETOR.Common.Core.Conversion;
    using GARDETOR.Common.Core.Licensing;
    using GARDETOR.Common.Database.Data;
    using GARDETOR.Common.Database.MetaQuery;
    using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;
    using System.Globalization;

    /// <summary>
    /// Basisklasse für QuerFactories.
    /// </summary>
    public abstract class AQueryFactory : IBasic, IQueryFactory {
        #region IBasic
        /// <summary>
        /// This is the backing field for the lazily created BasicFrame. It stays null until the
        /// property getter or setter first touches it.
        /// </summary>
        private IBasicFrame _basicFrame;

        /// <summary>
        /// BasicFrame, wird bei Bedarf erzeugt.
        /// </summary>
        public IBasicFrame BasicFrame {
            // On first read the getter creates the frame through the global factory, and every
            // later read reuses that instance.
            get {
                if (null == this._basicFrame) {
                    this._basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return this._basicFrame;
            }
            set {
                // Assigning does not replace the frame. The getter runs first, creating a frame if
                // needed, and the assigned value is then handed to UpdateClass on that frame.
                this.BasicFrame.UpdateClass(value);
            }
        }
        #endregion
        #region Fields
        /// <summary>
        /// QueryCulture für die Query.
        /// Verwendetes protected, da teilweise mit TypeConversionHelper Methoden aus dem Konstrukt herausgearbeitet werden
        /// um typsicheres speichern zu realisieren
        /// </summary>
        protected CultureInfo _queryCulture = new CultureInfo("en");
        #endregion

        #region protected members

        /// <summary>
        /// Translator.
        /// </summary>
        protected IMetaToQueryTable translator;
        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="translator">Der zu verwendende Translator.</param>
        public AQueryFactory(IMetaToQueryTable translator) : this(translator, null) {
        }


        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="translator">Der zu verwendende Translator.</param>
        /// <param name="bf"> IBasicFrame</param>
        public AQueryFactory(IMetaToQueryTable translator, IBasicFrame bf) {
            // This runs before the authorization check, so the BasicFrame is created and updated
            // even when the constructor then throws. The overload without bf passes null here.
            this.BasicFrame = bf;
            // Construction fails with AuthorizationException while the default authorization
            // manager is not initialized. Create repeats this check at call time and returns null
            // instead of throwing.
            if (!Global.Core.AuthorizationManagerDefault.Initialized) {
                throw new AuthorizationException();
            } else {
                // nothing to do
            }

            // The translator is stored as given. Every conversion and the WorkspaceTypeDatabase
            // property later go through it.
            this.translator = translator;
        }
        #endregion

        #region Public Methods
        #region Convert

        /// <summary>
        /// Konvertiert ein Metaquery Element.
        /// </summary>
        /// <param name="metaQueryElement">Das Metaquery Element welches konvertiert werden soll.</param>
        /// <returns>Den durch dieses Element beschriebenen SQL Query String.</returns>
        protected string Convert(IMetaQuery metaQueryElement) {
            // A null root, or a null child routed here by another overload, is rejected with
            // NotSupportedException before any type test runs.
            if (metaQueryElement == null) {
                throw new System.NotSupportedException("MetaQueryElement must not be null.");
            } else {
                // nothing to do
            }

            // The tests run in this order and the first interface the node implements wins, so a
            // node implementing several of them is converted as the earliest one listed. A new
            // node kind needs a branch here, or it reaches the final exception.
            if (metaQueryElement is IParticle) {
                return this.Convert((IParticle)metaQueryElement);
            } else if (metaQueryElement is ICondition) {
                return this.Convert((ICondition)metaQueryElement);
            } else if (metaQueryElement is IDomain) {
                return this.Convert((IDomain)metaQueryElement);
            } else if (metaQueryElement is IJoin) {
                return this.Convert((IJoin)metaQueryElement);
            } else if (metaQueryElement is IProjection) {
                return this.Convert((IProjection)metaQueryElement);
            } else if (metaQueryElement is IStatement) {
                return this.Convert((IStatement)metaQueryElement);
            } else if (metaQueryElement is IFunction) {
                return this.Convert((IFunction)metaQueryElement);
            } else if (metaQueryElement is IAdditional) {
                return this.Convert((IAdditional)metaQueryElement);
            } else if (metaQueryElement is IOrderBy) {
                return this.Convert((IOrderBy)metaQueryElement);
            } else {
                throw new System.NotSupportedException(
                    "Für diesen IMetaQuery Typ ist (noch) keine ConvertMethode angelegt. Anlegen oder es wurde falsch aufgerufen!");
            }
        }
        #region IParticle

        /// <summary>
        /// Konvertiert ein Metaquery Element.
        /// </summary>
        /// <param name="element">Das Element welches konvertiert werden soll.</param>
        /// <returns>Den durch dieses Element beschriebenen SQL Query String.</returns>
        private string Convert(IParticle element) {
            // This narrows a particle to a column, table or value. A column converted along this
            // path never writes its alias.
            if (element is IParticleColumn) {
                return this.Convert((IParticleColumn)element);
            } else if (element is IParticleTable) {
                return this.Convert((IParticleTable)element);
            } else if (element is IParticleValue) {
                return this.Convert((IParticleValue)element);
            } else {
                throw new System.NotSupportedException("Type of element not supported.");
            }
        }
        #region IParticleTable

        /// <summary>
        /// Konvertiert ein Tabellen Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IParticleTable element) {
            // This table conversion has no flag, so it writes only a reference to an existing
            // alias, never the alias definition.
            if (element is IParticleTableName) {
                return this.Convert((IParticleTableName)element);
            } else if (element is IParticleTableReference) {
                return this.Convert((IParticleTableReference)element);
            } else {
                throw new System.NotSupportedException("Type of element not supported.");
            }
        }


        /// <summary>
        /// Konvertiert ein Tabellen Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <param name="defineAlias">Alias Name wird geschrieben falls vorhanden</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IParticleTable element, bool defineAlias) {
            // This overload is used where a table is declared, in the FROM list and in join
            // operands, with defineAlias true so the alias is defined there.
            if (element is IParticleTableName) {
                return this.Convert((IParticleTableName)element, defineAlias);
            } else if (element is IParticleTableReference) {
                return this.Convert((IParticleTableReference)element, defineAlias);
            } else {
                throw new System.NotSupportedException("Type of element not supported.");
            }
        }
        #endregion
        #region IParticleColumn

        /// <summary>
        /// Konvertiert ein Spalten Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IParticleColumn element) {
            // A bare column conversion is a reference, so defineAlias is false and no alias is
            // written.
            return this.Convert(element, false);
        }


        /// <summary>
        /// Konvertiert ein Spalten Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <param name="defineAlias">Alias wird geschrieben falls vorhanden</param>
        /// <returns>Seinen Querystring.</returns>
        protected virtual string Convert(IParticleColumn element, bool defineAlias) {
            // The star column is returned bare, with no table prefix, no envelope and no alias.
            if (element.ColumnName.Equals("*")) {
                return "*";
            } else {
                // nothing to do
            }

            string resultString = "";
            // A table alias replaces the qualification: with alias t only the enveloped t and a
            // dot are written, even when namespace and table name are set. Without an alias, the
            // namespace and the table name are each added only when non-empty.
            if (element.TableAlias != "") {
                resultString = resultString + this.translator.GetNameEnvelopeOpen() + element.TableAlias +
                               this.translator.GetNameEnvelopeClose() + ".";
            } else {
                if (element.NamespaceName != "") {
                    resultString = resultString + this.translator.GetNameEnvelopeOpen() +
                                   element.NamespaceName + this.translator.GetNameEnvelopeClose() + ".";
                } else {
                    // nothing to do
                }


                if (element.TableName != "") {
                    resultString = resultString + this.translator.GetNameEnvelopeOpen() +
                                   element.TableName + this.translator.GetNameEnvelopeClose() + ".";
                } else {
                    // nothing to do
                }
            }

            // For example, with name envelopes [ and ], table alias t, column Id and alias name x,
            // defineAlias true gives [t].[Id] followed by the Alias keyword and [x]. With
            // defineAlias false the result stops at [t].[Id].
            resultString = resultString + this.translator.GetNameEnvelopeOpen() + element.ColumnName +
                           this.translator.GetNameEnvelopeClose();

            if (defineAlias && (element.AliasName != "")) {
                resultString = resultString + " " +
                               this.translator.GetStatementKeyWord(StatementKeyWord.Alias) + " " +
                               this.translator.GetNameEnvelopeOpen() + element.AliasName +
                               this.translator.GetNameEnvelopeClose();
            } else {
                // nothing to do
            }

            return resultString;
        }
        #endregion
        #region IParticleTableReference

        /// <summary>
        /// Konvertiert ein Tabellenreferenz Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IParticleTableReference element) {
            return this.Convert(element, false);
        }


        /// <summary>
        /// Konvertiert ein Tabellenreferenz Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <param name="defineAlias">Alias wird geschrieben falls vorhanden</param>
        /// <returns>Seinen Querystring.</returns>
        protected virtual string Convert(IParticleTableReference element, bool defineAlias) {
            // Without a table alias, the referenced table element is converted as it is and
            // defineAlias is ignored.
            if (element.TableAlias == "") {
                return this.Convert(element.TableElement);
            } else {
                StringBuilder resultString = new StringBuilder();
                // Declaring the alias wraps the inner element in parentheses, as in (inner)
                // followed by the Alias keyword and [a]. When the alias is only referenced, the
                // result is just [a].
                if (defineAlias) {
                    resultString.Append("(" + this.Convert(element.TableElement));
                    resultString.Append(") " + this.translator.GetStatementKeyWord(StatementKeyWord.Alias) + " ");
                } else {
                    // nothing to do
                }

                resultString.Append(this.translator.GetNameEnvelopeOpen() + element.TableAlias +
                                    this.translator.GetNameEnvelopeClose());
                return resultString.ToString();
            }
        }
        #endregion
        #region IParticleTableName

        /// <summary>
        /// Konvertiert ein Tabellenname Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IParticleTableName element) {
            return this.Convert(element, false);
        }


        /// <summary>
        /// Konvertiert ein Tabellenname Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <param name="defineAlias">Alias wird geschrieben falls vorhanden</param>
        /// <returns>Seinen Querystring.</returns>
        protected virtual string Convert(IParticleTableName element, bool defineAlias) {
            StringBuilder resultString = new StringBuilder();

            // There are three outcomes. An alias with defineAlias gives [ns].[tbl], the Alias
            // keyword and [a]. An alias without defineAlias gives [a] alone, as used in
            // conditions. No alias gives [ns].[tbl], with the namespace part left out when empty.
            if (element.TableAlias != "") {
                if (defineAlias) {
                    if (element.NamespaceName != "") {
                        resultString.Append(this.translator.GetNameEnvelopeOpen() + element.NamespaceName +
                                            this.translator.GetNameEnvelopeClose() + ".");
                    } else {
                        // nothing to do
                    }

                    resultString.Append(this.translator.GetNameEnvelopeOpen() + element.TableName +
                                        this.translator.GetNameEnvelopeClose());
                    resultString.Append(
                        " " + this.translator.GetStatementKeyWord(StatementKeyWord.Alias) + " ");
                } else {
                    // nothing to do
                }

                resultString.Append(this.translator.GetNameEnvelopeOpen() + element.TableAlias +
                                    this.translator.GetNameEnvelopeClose());
            } else {
                if (element.NamespaceName != "") {
                    resultString.Append(this.translator.GetNameEnvelopeOpen() + element.NamespaceName +
                                        this.translator.GetNameEnvelopeClose() + ".");
                } else {
                    // nothing to do
                }

                resultString.Append(this.translator.GetNameEnvelopeOpen() + element.TableName +
                                    this.translator.GetNameEnvelopeClose());
            }

            return resultString.ToString();
        }
        #endregion
        #region IParticleValueList

        /// <summary>
        /// Konvertiert eine Wertelistenelement.
        /// </summary>
        /// <param name="elementList">Die zu konvertierende Wertelistenelement.</param>
        /// <param name="separator">Der Trenner zwischen den Werten.</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(IParticleValueList elementList, string separator) {
            // Only lists whose element Type equals typeof(string) get string envelopes; all other
            // lists are written bare. The single-value overload instead decides with IsTypeText.
            string stringValueEnvelopeOpen = "";
            string stringValueEnvelopeClose = "";
            if (elementList.Type.Equals(typeof(string))) {
                stringValueEnvelopeOpen = this.translator.GetStringValueEnvelopeOpen();
                stringValueEnvelopeClose = this.translator.GetStringValueEnvelopeClose();
            } else {
                // nothing to do
            }

            // The separator is appended to the closing envelope, so the loop writes open, value,
            // close and separator for each item. The trailing separator is cut off after the loop.
            stringValueEnvelopeClose = stringValueEnvelopeClose + separator;

            StringBuilder resultString = new StringBuilder();

            foreach (object value in elementList.Values) {
                resultString.Append(stringValueEnvelopeOpen);
                // Each value is formatted with the fixed query culture and then escaped, whatever
                // the list type.
                resultString.Append(this.EscapeStringValue(TypeConversionHelper.ObjectToString(value, this._queryCulture)));
                resultString.Append(stringValueEnvelopeClose);
            }

            // For example, with string envelope ' and separator ", ", the values a and b build
            // 'a', 'b', plus a trailing separator, and this removal leaves 'a', 'b'. An empty list
            // with a non-empty separator gives a negative start index, and Remove throws
            // ArgumentOutOfRangeException.
            resultString.Remove(resultString.Length - separator.Length, separator.Length);

            return resultString.ToString();
        }
        #endregion
        #region IParticleValue

        /// <summary>
        /// Konvertiert ein Werte Element.
        /// </summary>
        /// <param name="element">Das zu konvertierende Element.</param>
        /// <returns>Seinen Querystring.</returns>
        protected virtual string Convert(IParticleValue element) {
            string resultString = "";

            // The value parts are concatenated into one literal. Wildcard parts are replaced by
            // the translator's wildcard text without escaping; every other part is formatted with
            // the query culture and escaped.
            foreach (object valuePart in element.ValueParts) {
                if (valuePart is IParticleValueWildcard) {
                    resultString = resultString
                                   + this.translator.GetValueWildcard(((IParticleValueWildcard)valuePart)
                                                                      .ValueWildcard);
                } else {
                    resultString =
                        resultString + this.EscapeStringValue(TypeConversionHelper.ObjectToString(valuePart, this._queryCulture));
                }
            }

            // The string envelope is applied once around the whole concatenation, so wildcards end
            // up inside the literal. Numeric and bool values are written bare, and any other
            // element type throws NotImplementedException.
            if (Global.Core.Reflection.ReflectionManager.IsTypeText(element.Type)) {
                return this.translator.GetStringValueEnvelopeOpen() + resultString.ToString() +
                       this.translator.GetStringValueEnvelopeClose();
            } else if (Global.Core.Reflection.ReflectionManager.IsTypeNumeric(element.Type)) {
                return resultString.ToString();
            } else if (element.Type.Equals(typeof(bool))) {
                return resultString.ToString();
            } else {
                throw new System.NotImplementedException();
            }
        }


        /// <summary>
        /// Verdoppelt das schließende Stringzeichen innerhalb eines Wertes.
        /// </summary>
        /// <param name="value">Der zu maskierende Wert.</param>
        /// <returns>Den maskierten Wert.</returns>
        private string EscapeStringValue(string value) {
            // Doubling the closing envelope keeps a value from ending the literal early. With
            // envelope ' the value it's becomes it''s.
            string envelopeClose = this.translator.GetStringValueEnvelopeClose();
            // Null or empty values pass through unchanged. So does every value when the dialect
            // defines no closing string envelope.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(envelopeClose)) {
                return value;
            } else {
                // nothing to do
            }

            return value.Replace(envelopeClose, envelopeClose + envelopeClose);
        }
        #endregion
        #endregion
        #region IStatement

        /// <summary>
        /// Konvertiert ein Statement Element.
        /// </summary>
        /// <param name="statement">Das zu konvertierende Statement.</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(IStatement statement) {
            StringBuilder resultString;

            // A raw statement skips conversion entirely. Its text is read from RawQueryDictonary
            // using this factory's WorkspaceTypeDatabase as the key.
            if (statement.StatementType.Equals(StatementKeyWord.Raw)) {
                return statement.RawQueryDictonary[this.WorkspaceTypeDatabase];
            } else if (!statement.CombinationalKeyWord.Equals(CombinationalKeyWord.None)) {
                if (statement.Statements.Count != 2) {
                    throw new System.NotSupportedException("Statement count has to be two.");
                } else {
                    // nothing to do
                }

                // The output is the first statement, a newline, the combining keyword, a newline
                // and the second statement. Both sides go through the general dispatcher, so a
                // side can itself be a combination.
                return this.Convert(statement.Statements[0]) + "\n" +
                       this.translator.GetCombinationalKeyWord(statement.CombinationalKeyWord) + "\n" +
                       this.Convert(statement.Statements[1]);
            } else {
                // nothing to do
            }

            resultString = new StringBuilder();
            // Every remaining case starts with the statement keyword and a space. For None and
            // other unlisted types, that is the whole result.
            resultString.Append(this.translator.GetStatementKeyWord(statement.StatementType) + " ");

            switch (statement.StatementType) {
                // Select and OutputInto share one layout: projection, the From keyword, the
                // domain, then an optional Where condition and optional additional clauses. Each
                // intermediate part keeps a trailing space.
                case StatementKeyWord.Select:
                case StatementKeyWord.OutputInto:
                    resultString.Append(this.Convert(statement.Projection) + " ");
                    resultString.Append(this.translator.GetStatementKeyWord(StatementKeyWord.From) + " ");
                    resultString.Append(this.Convert(statement.Domain) + " ");

                    // Where is added only for a non-null condition. Additional clauses, when
                    // present, come last and bring no trailing space.
                    if (statement.Condition != null) {
                        resultString.Append(
                            this.translator.GetStatementKeyWord(StatementKeyWord.Where) + " ");
                        resultString.Append(this.Convert(statement.Condition) + " ");
                    } else {
                        // nothing to do
                    }

                    if (statement.Additional != null) {
                        resultString.Append(this.Convert(statement.Additional));
                    } else {
                        // nothing to do
                    }

                    break;
                // Delete writes its keyword followed by From, the domain and an optional Where
                // condition. No additional clauses are written.
                case StatementKeyWord.Delete:
                    resultString.Append(this.translator.GetStatementKeyWord(StatementKeyWord.From) + " ");
                    resultString.Append(this.Convert(statement.Domain) + " ");

                    if (statement.Condition != null) {
                        resultString.Append(
                            this.translator.GetStatementKeyWord(StatementKeyWord.Where) + " ");
                        resultString.Append(this.Convert(statement.Condition) + " ");
                    } else {
                        // nothing to do
                    }

                    break;
                // DeleteAll writes only its keyword and the domain, with no From keyword and no
                // condition.
                case StatementKeyWord.DeleteAll:
                    resultString.Append(this.Convert(statement.Domain));
                    break;
                case StatementKeyWord.Insert:
                case StatementKeyWord.InsertInto:
                case StatementKeyWord.Truncate:
                case StatementKeyWord.Update:
                case StatementKeyWord.Union:
                case StatementKeyWord.Intersect:
                case StatementKeyWord.Except:
                case StatementKeyWord.Merge:
                    // These statement types are recognised but not converted. The exception
                    // message carries the type name.
                    throw new System.NotImplementedException(statement.StatementType.ToString());
                default: // ignoriert einfach eine mögliche None Eingabe etc.
                    break;
            }

            return resultString.ToString();
        }
        #endregion
        #region IProjection

        /// <summary>
        /// Konvertiert eine Projection Element.
        /// </summary>
        /// <param name="projection">Das zu konvertierende Projektion.</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(IProjection projection) {
            StringBuilder resultString = new StringBuilder();



            // When a modifier is set it comes first. Its optional parameter is converted through
            // the general dispatcher and padded with a space on each side.
            if (!projection.ProjectionModifier.Equals(ProjectionModifier.None)) {
                resultString.Append(this.translator.GetProjectionModifier(projection.ProjectionModifier));

                if (projection.Parameter != null) {
                    resultString.Append(" " + this.Convert(projection.Parameter) + " ");
                } else {
                    // nothing to do
                }
            } else {
                // nothing to do
            }

            // The elements are joined with a comma and a space. An empty Elements array throws
            // IndexOutOfRangeException on this first access.
            resultString.Append(this.Convert(projection.Elements[0]));

            for (int i = 1; i < projection.Elements.Length; i++) {
                resultString.Append(", ");
                resultString.Append(this.Convert(projection.Elements[i]));
            }

            return resultString.ToString();
        }
        #region IProjectionElement

        /// <summary>
        /// Konvertiert eine Projectionelementelement.
        /// </summary>
        /// <param name="projectionElement">Das zu konvertierende ProjektionElement.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IElementProjection projectionElement) {
            // Projection columns declare their aliases. Other elements go through the general
            // dispatcher, where functions also get defineAlias true.
            if (projectionElement is IParticleColumn) {
                return this.Convert((IParticleColumn)projectionElement, true);
            } else {
                return this.Convert((IMetaQuery)projectionElement);
            }
        }
        #endregion
        #endregion
        #region IFunction

        /// <summary>
        /// Konvertiert eine Functionelementelement.
        /// </summary>
        /// <param name="functionElement">Das zu konvertierende FunctionElement.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IElementFunction functionElement) {
            // Function arguments are converted with defineAlias false, so a column argument never
            // declares its alias.
            if (functionElement is IParticleColumn) {
                return this.Convert((IParticleColumn)functionElement, false);
            } else {
                return this.Convert((IMetaQuery)functionElement);
            }
        }


        /// <summary>
        /// Konvertiert eine Function.
        /// </summary>
        /// <param name="function">Das zu konvertierende Function.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IFunction function) {
            // This overload is reached from the general dispatcher, for example for projection
            // entries, so the function's alias is declared. Conditions call the two-argument
            // overload with false instead.
            return this.Convert(function, true);
        }


        /// <summary>
        /// Konvertiert eine Function.
        /// </summary>
        /// <param name="function">Das zu konvertierende Function.</param>
        /// <param name="defineAlias">Alias wird geschrieben falls vorhanden</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(IFunction function, bool defineAlias) {
            StringBuilder resultString = new StringBuilder();

            // Only the first non-None keyword family is used, checked in the order zero, one, then
            // two parameters. The zero-parameter form writes KW(element), the one-parameter form
            // adds Parameter1, and the two-parameter form adds Parameter1 and Parameter2. When all
            // three are None, the result holds at most the alias.
            if (!function.FunctionZeroParameterKeyWord.Equals(FunctionZeroParameter.None)) {
                resultString.Append(
                    this.translator.GetFunctionZeroParameter(function.FunctionZeroParameterKeyWord));
                resultString.Append("(" + this.Convert(function.Element) + ")");
            } else if (!function.FunctionOneParameterKeyWord.Equals(FunctionOneParameter.None)) {
                resultString.Append(
                    this.translator.GetFunctionOneParameter(function.FunctionOneParameterKeyWord));
                resultString.Append("(" + this.Convert(function.Element) + ", " +
                                    this.Convert(function.Parameter1) + ")");
            } else if (!function.FunctionTwoParameterKeyWord.Equals(FunctionTwoParameter.None)) {
                resultString.Append(
                    this.translator.GetFunctionTwoParameter(function.FunctionTwoParameterKeyWord));
                resultString.Append("(" + this.Convert(function.Element) + ", " +
                                    this.Convert(function.Parameter1) + ", " + this.Convert(function.Parameter2) +
                                    ")");
            } else {
                // nothing to do
            }

            // The alias goes after the closing parenthesis, enveloped like any name and preceded
            // by the Alias keyword.
            if (defineAlias && (function.Alias != "")) {
                resultString.Append(" " + this.translator.GetStatementKeyWord(StatementKeyWord.Alias) + " " +
                                    this.translator.GetNameEnvelopeOpen() + function.Alias +
                                    this.translator.GetNameEnvelopeClose());
            } else {
                // nothing to do
            }

            return resultString.ToString();
        }
        #endregion
        #region IJoin

        /// <summary>
        /// Konvertiert ein Joinelementelement.
        /// </summary>
        /// <param name="joinElement">Das zu konvertierende JoinElement.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IElementJoin joinElement) {
            // Table operands declare their aliases, and a nested join is wrapped in parentheses to
            // keep its grouping. Anything else goes through the general dispatcher.
            if (joinElement is IParticleTable) {
                return this.Convert((IParticleTable)joinElement, true);
            } else if (joinElement is IJoin) {
                return "(" + this.Convert((IJoin)joinElement) + ")";
            } else {
                return this.Convert((IMetaQuery)joinElement);
            }
        }


        /// <summary>
        /// Konvertiert ein Join.
        /// </summary>
        /// <param name="join">Das zu konvertierende Join.</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(IJoin join) {
            StringBuilder resultString = new StringBuilder();

            // The layout is left operand, join keyword, right operand, then On and the condition
            // when present. Without a condition the On part is left out entirely.
            resultString.Append(this.Convert(join.LeftJoinObject));
            resultString.Append(" " + this.translator.GetJoinKeyWord(join.JoinType) + " ");
            resultString.Append(this.Convert(join.RightJoinObject));

            if (join.Condition != null) {
                resultString.Append(" " + this.translator.GetStatementKeyWord(StatementKeyWord.On) + " ");
                resultString.Append(this.Convert(join.Condition));
            } else {
                // nothing to do
            }

            return resultString.ToString();
        }
        #endregion
        #region IDomain

        /// <summary>
        /// Konvertiert ein Domainelementelement.
        /// </summary>
        /// <param name="domainElement">Das zu konvertierende DomainElement.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IElementDomain domainElement) {
            // Domain entries that are tables declare their aliases. Other entries use the general
            // dispatcher.
            if (domainElement is IParticleTable) {
                return this.Convert((IParticleTable)domainElement, true);
            } else {
                return this.Convert((IMetaQuery)domainElement);
            }
        }


        /// <summary>
        /// Konvertiert ein Domain.
        /// </summary>
        /// <param name="domain">Das zu konvertierende Domain.</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(IDomain domain) {
            // An empty domain is rejected with a plain Exception before any text is built.
            if (domain.Domains.Length == 0) {
                throw new System.Exception("Domain.Length == 0");
            } else {
                // nothing to do
            }

            StringBuilder resultString = new StringBuilder();

            // Entries are joined with a comma and a space, each declaring its own alias.
            resultString.Append(this.Convert(domain.Domains[0]));

            for (int i = 1; i < domain.Domains.Length; i++) {
                resultString.Append(", ");
                resultString.Append(this.Convert(domain.Domains[i]));
            }

            return resultString.ToString();
        }
        #endregion
        #region ICondition

        /// <summary>
        /// Konvertiert ein Conditionelementelement.
        /// </summary>
        /// <param name="elementList">Die zu konvertierende Conditionelementelement.</param>
        /// <param name="separator">Der Trenner zwischen den ConditionElementen.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IElementConditionList elementList, string separator) {
            StringBuilder resultString = new StringBuilder();

            // Each element is followed by the separator, and the last separator is then removed.
            // For example, elements x and y with separator ", " give x, y. An empty list throws
            // from Remove because the start index becomes negative.
            foreach (IElementCondition conditionElement in elementList) {
                resultString.Append(this.Convert(conditionElement));
                resultString.Append(separator);
            }

            resultString.Remove(resultString.Length - separator.Length, separator.Length);

            return resultString.ToString();
        }


        /// <summary>
        /// Konvertiert ein Conditionelementelement.
        /// </summary>
        /// <param name="conditionElement">Das zu konvertierende ConditionElement.</param>
        /// <returns>Seinen Querystring.</returns>
        private string Convert(IElementCondition conditionElement) {
            // Columns and functions are written without alias declarations. Nested statements,
            // conditions, value lists and element lists are wrapped in parentheses so they keep
            // their grouping inside the surrounding operator.
            if (conditionElement is IParticleColumn) {
                return this.Convert((IParticleColumn)conditionElement, false);
            } else if (conditionElement is IFunction) {
                return this.Convert((IFunction)conditionElement, false);
            } else if (conditionElement is IStatement) {
                return "(" + this.Convert((IStatement)conditionElement) + ")";
            } else if (conditionElement is ICondition) {
                return "(" + this.Convert((ICondition)conditionElement) + ")";
            } else if (conditionElement is IParticleValueList) {
                return "(" + this.Convert((IParticleValueList)conditionElement, ", ") + ")";
            } else if (conditionElement is IElementConditionList) {
                // A list of condition elements is written comma-separated in parentheses, like a
                // value list.
                return "(" + this.Convert((IElementConditionList)conditionElement, ", ") + ")";
            } else {
                return this.Convert((IMetaQuery)conditionElement);
            }
        }


        /// <summary>
        /// Konvertiert ein Condition.
        /// </summary>
        /// <param name="condition">Das zu konvertierende Condition.</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(ICondition condition) {
            // The branches are tried in order: list argument, unary, binary, then ternary. The
            // first that applies wins, and any other operator set on the condition is ignored.
            if (condition.Argument1 is IElementConditionList) {
                if (condition.BinaryRelationalOperator == RelationalOperatorBinary.None) {
                    throw new System.NotSupportedException(
                        "Wenn Argument1 eine Liste von IElementCondition ist, muss ein BinaryStatement gegeben sein. Anderes nicht möglich!");
                } else {
                    // nothing to do
                }

                // A list in Argument1 is chained with the binary operator, so elements a, b and c
                // give a, op, b, op, c with single spaces and no outer parentheses. A condition
                // nested in another one gets its parentheses from the element dispatcher.
                string separator = " " +
                                   this.translator.GetRelationalOperatorBinary(
                                       condition.BinaryRelationalOperator) + " ";

                return this.Convert((IElementConditionList)condition.Argument1, separator);
            } else if (condition.UnaryRelationalOperator != RelationalOperatorUnary.None) {
                // Not and Nullify are written before the argument. Every other unary operator
                // follows the argument.
                if (condition.UnaryRelationalOperator == RelationalOperatorUnary.Not
                    || condition.UnaryRelationalOperator == RelationalOperatorUnary.Nullify) {
                    return this.translator.GetRelationalOperatorUnary(condition.UnaryRelationalOperator)
                           + " " + this.Convert(condition.Argument1);
                } else {
                    return this.Convert(condition.Argument1) + " " +
                           this.translator.GetRelationalOperatorUnary(condition.UnaryRelationalOperator);
                }
            } else if (condition.BinaryRelationalOperator != RelationalOperatorBinary.None) {
                return this.Convert(condition.Argument1) + " " +
                       this.translator.GetRelationalOperatorBinary(condition.BinaryRelationalOperator) + " " +
                       this.Convert(condition.Argument2);
            } else if (condition.TernaryRelationalOperator != RelationalOperatorTernary.None) {
                // The ternary entry supplies two connecting texts. The output is Argument1, text
                // 0, Argument2, text 1 and Argument3, separated by single spaces.
                string[] ternary =
                    this.translator.GetRelationalOperatorTernary(condition.TernaryRelationalOperator);
                return this.Convert(condition.Argument1) + " " +
                       ternary[0] + " " +
                       this.Convert(condition.Argument2) + " " +
                       ternary[1] + " " +
                       this.Convert(condition.Argument3);
            } else {
                // A condition with no list argument and every operator None cannot be written. It
                // is reported with the condition attached.
                throw new GARDETOR.Common.Database.MetaQuery.InconsistentMetaQueryException(condition);
            }
        }
        #endregion
        #region IOrderBy

        /// <summary>
        /// Konvertiert ein OrderBy.
        /// </summary>
        /// <param name="orderBy">Das zu konvertierende OrderBy.</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(IOrderBy orderBy) {
            StringBuilder resultString = new StringBuilder();

            // The ordering column is converted with defineAlias false, so it is referenced and
            // never aliased.
            resultString.Append(this.Convert(orderBy.Column, false));

            // The two flags are independent. With neither set only the column is written; with
            // both set both keywords are appended.
            if (orderBy.Ascending) {
                resultString.Append(" " + this.translator.GetStatementKeyWord(StatementKeyWord.Ascending));
            } else {
                // nothing to do
            }

            if (orderBy.Descending) {
                resultString.Append(" " + this.translator.GetStatementKeyWord(StatementKeyWord.Descending));
            } else {
                // nothing to do
            }

            return resultString.ToString();
        }
        #endregion
        #region Additional

        /// <summary>
        /// Konvertiert ein Additional.
        /// </summary>
        /// <param name="additional">Das zu konvertierende Additional.</param>
        /// <returns>Seinen Querystring.</returns>
        protected string Convert(IAdditional additional) {
            StringBuilder resultString = new StringBuilder();

            if (additional.HasGroupBy) {
                resultString.Append(this.translator.GetStatementKeyWord(StatementKeyWord.Group) + " ");
                // A set HasGroupBy requires at least one entry, because GroupBy[0] is read
                // unconditionally. Group entries are referenced without aliases.
                resultString.Append(this.Convert(additional.GroupBy[0], false));

                for (int i = 1; i < additional.GroupBy.Length; i++) {
                    resultString.Append(", ");
                    resultString.Append(this.Convert(additional.GroupBy[i], false));
                }
            } else {
                // nothing to do
            }

            if (additional.HasHaving) {
                // The Having and Order clauses start with a space so they attach to an earlier
                // clause.
                resultString.Append(" " + this.translator.GetStatementKeyWord(StatementKeyWord.Having) + " ");
                resultString.Append(this.Convert(additional.Having));
            } else {
                // nothing to do
            }

            if (additional.HasOrderBy) {
                resultString.Append(" " + this.translator.GetStatementKeyWord(StatementKeyWord.Order) + " ");
                // Order entries go through the IOrderBy overload, so each entry carries its own
                // direction keyword.
                resultString.Append(this.Convert(additional.OrderBy[0]));

                for (int i = 1; i < additional.OrderBy.Length; i++) {
                    resultString.Append(", ");
                    resultString.Append(this.Convert(additional.OrderBy[i]));
                }
            } else {
                // nothing to do
            }

            // Trimming removes the leading space left when a Having or Order clause comes first.
            return resultString.ToString().Trim();
        }
        #endregion
        #endregion
        #endregion

        #region IQueryFactory Implementation

        /// <summary>
        /// Zugeordnete Workspacetype.
        /// </summary>
        /// <value>Die dieser Transformer zugrunde liegt.</value>
        public WorkspaceTypeDatabase WorkspaceTypeDatabase => this.translator.WorkspaceTypeDatabase;


        /// <summary>
        /// Generiert einen Query auf Basis des gegeben Metaqueries.
        /// </summary>
        /// <param name="metaQuery">Das der Query erstellt werden soll.</param>
        /// <returns>Der generierte Raw Query.</returns>
        public virtual string Create(IMetaQuery metaQuery) {
            // This returns null instead of throwing when the authorization manager is not
            // initialized at call time. Otherwise the whole tree is converted through the general
            // dispatcher.
            return !Global.Core.AuthorizationManagerDefault.Initialized ? null : this.Convert(metaQuery);
        }
        #endregion IQueryFactory Implementation
    }
}
