/*
 * Turns column names, raw values and particles into Condition trees. It uses the particle factory
 * for columns and values and the function factory for the upper-case wrapper used in text
 * searches. The object-taking overloads wrap anything that is not already an IElementCondition.
 * The binary paths end in the overload that rewrites comparisons with a null particle into IS_NULL
 * or IS_NOT_NULL. The free-text overload splits a search string into parts, builds one condition
 * per part and searchable column, and joins them with OR and AND into one condition or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Reflection;


namespace GARDETOR.Common.Database.MetaQuery
{
  internal class ConditionFactory : IConditionFactory
  {
    #region private Member

    private IParticleFactory _particleFactory;
    private IFunctionFactory _functionFactory;

    #endregion

    public ConditionFactory(IParticleFactory particleFactory, IFunctionFactory functionFactory)
    {
      _particleFactory = particleFactory;
      _functionFactory = functionFactory;
    }

    #region public Funktionen

    public ICondition Create(string columnName, MetaQueryDefinition.RelationalOperatorUnary unaryRelationalOperator)
    {
      return new Condition(_particleFactory.CreateColumn(columnName), unaryRelationalOperator);
    }


    public ICondition Create(IElementCondition argument, MetaQueryDefinition.RelationalOperatorUnary unaryRelationalOperator)
    {
      return new Condition(argument, unaryRelationalOperator);
    }


    /// <summary>
    /// An argument that already implements IElementCondition, such as a column particle, is used
    /// directly, so a column can be compared with another element instead of a literal.
    /// </summary>
    public ICondition Create(string columnName, MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator, object argument2)
    {
      IParticleColumn particleArgument1;      
      IElementCondition elementCondition2;

      particleArgument1 = _particleFactory.CreateColumn(columnName);

      elementCondition2 = argument2 as IElementCondition;

      if (elementCondition2 != null)
        return Create(particleArgument1, binaryRelationalOperator, elementCondition2);
            
      // Strings are enumerable but stay scalar values. For other sequences the loop stops at the
      // first non-null element, whose type becomes the list element type. An empty or all-null
      // sequence falls through and is treated as a single value.
      if (!(argument2 is String) && (argument2 is System.Collections.IEnumerable))
      {
        foreach (object o in (System.Collections.IEnumerable)argument2)
        {
          if (o == null)
            continue;

          // The whole original sequence is passed, nulls included; only the element type comes
          // from o. Example: new object[] { null, 5, 7 } yields a value list typed as Int32.
          elementCondition2 = _particleFactory.CreateValueList((System.Collections.IEnumerable)argument2, o.GetType());
          return Create(particleArgument1, binaryRelationalOperator, elementCondition2);
        }
      }

      // Scalars, strings and empty or all-null sequences arrive here; only if the particle factory
      // returns an IParticleValueNull does the next overload switch to a null test.
      elementCondition2 = _particleFactory.CreateValue(argument2);
      return Create(particleArgument1, binaryRelationalOperator, elementCondition2);
    }


    /// <summary>
    /// A null particle cannot be compared with a binary operator, so EQUAL and LIKE become IS_NULL
    /// and NOT_EQUAL and NOT_LIKE become IS_NOT_NULL. Every other operator, including AND and OR,
    /// throws ArgumentNullException.
    /// </summary>
    public ICondition Create(IElementCondition argument1, MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator, IElementCondition argument2)
    {
      if (argument2 is IParticleValueNull)
      {
        switch (binaryRelationalOperator)
        {
          case MetaQueryDefinition.RelationalOperatorBinary.EQUAL:
          case MetaQueryDefinition.RelationalOperatorBinary.LIKE:
            return Create(argument1, MetaQueryDefinition.RelationalOperatorUnary.IS_NULL);
          case MetaQueryDefinition.RelationalOperatorBinary.NOT_EQUAL:
          case MetaQueryDefinition.RelationalOperatorBinary.NOT_LIKE:
            return Create(argument1, MetaQueryDefinition.RelationalOperatorUnary.IS_NOT_NULL);
        }

        throw new ArgumentNullException("argument2 darf nur bei RelationalOperatorBinary EQUAL, LIKE, NOT_EQUAL null sein (RelationalOperatorBinary " + binaryRelationalOperator + ").");
      }

      return new Condition(argument1, binaryRelationalOperator, argument2);
    }

    /// <summary>
    /// The elements are wrapped without copying: ElementConditionList keeps the enumerable and
    /// reads it on each enumeration, so changes made to the passed list after this call show up in
    /// the condition.
    /// </summary>
    public ICondition Create(MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator, IEnumerable<IElementCondition> elements)
    {
      IElementConditionList argument1;
            
      argument1 = new ElementConditionList(elements);

      return new Condition(binaryRelationalOperator, argument1);      
    }

    
    public ICondition Create(IElementCondition argument1, MetaQueryDefinition.RelationalOperatorTernary ternaryRelationalOperator, IParticleValue argument2, IParticleValue argument3)
    {
      return new Condition(argument1, ternaryRelationalOperator, argument2, argument3);
    }


    /// <summary>
    /// Each bound is wrapped through CreateValue unless it already is an IElementCondition; unlike
    /// the binary overload, there is no list handling and no rewriting of null values.
    /// </summary>
    public ICondition Create(string columnName, MetaQueryDefinition.RelationalOperatorTernary ternaryRelationalOperator, object argument2, object argument3)
    {
      IParticleColumn particleArgument1;
      IElementCondition elementArgument2;
      IElementCondition elementArgument3;

      particleArgument1 = _particleFactory.CreateColumn(columnName);

      elementArgument2 = argument2 as IElementCondition;

      if (elementArgument2 == null)
      {
        elementArgument2 = _particleFactory.CreateValue(argument2);
      }

      elementArgument3 = argument3 as IElementCondition;

      if (elementArgument3 == null)
      {
        elementArgument3 = _particleFactory.CreateValue(argument3);
      }


      return new Condition(particleArgument1, ternaryRelationalOperator, elementArgument2, elementArgument3);
    }   

    
    /// <summary>
    /// Returns null for a null, empty or whitespace-only search text, for a null column set, and
    /// when no part yields any condition. Example with columns city (text) and zip (numeric),
    /// neither in a primary key, and the text "city=Paris 42": the parts become ("city","Paris")
    /// and ("*","42"). "Paris" gives only TO_UPPER(city) LIKE wildcard PARIS wildcard. "42" gives
    /// zip EQUAL 42 and, if "42" converts for the text column, also TO_UPPER(city) LIKE wildcard 42
    /// wildcard.
    /// </summary>
    public ICondition Create(string searchExpression, IEnumerable columns, bool connectUsingOr)
    {
      string seperator = " ";
      string expressionSeperator = "=";
      string expressionSeperatorApostroph = "\"";

      ICondition condition = null;


      if (String.IsNullOrWhiteSpace(searchExpression) || columns == null)
      {
        return null;
      }

      // Ausgabe-Liste
      IList columnList = TypeConversionHelper.EnumerableToList(columns);

      // Spaltenschemata in Spaltenliste schreiben
      IList columnIdentifierList = new List<IColumnIdentifier>();

      // Each element must be an IColumnSchema; foreach casts it and throws InvalidCastException
      // otherwise. The identifiers collected here only decide below whether a name before "=" is a
      // known column.
      foreach (IColumnSchema column in columnList)
      {
        columnIdentifierList.Add(column.ColumnIdentifier);
      }

      string[] splittedSearchExpression = StringHelper.SplitConsideringDoubleQuotes(searchExpression, seperator, false, false);

      // Liste mit Paaren die den Wert (Value) der zugehörigen Spalte (Key) enthalten
      List<KeyValuePair<string, string>> expressionList = new List<KeyValuePair<string, string>>();

      foreach (string splittedSearchStringPart in splittedSearchExpression)
      {        
        // Pruefung ob ein Gleichheitszeichen enthalten ist. Wenn nicht, wird die Spalten "*" (jede Spalte) eingesetzt.
        int posIndStrWithEqualSign = splittedSearchStringPart.IndexOf(expressionSeperator);

        // A part is read as column=value only if it holds "=" before its last character. "city="
        // and "Paris" both fall to the else branch and are searched as whole text in every column.
        // For "a=b=c" the name is "a" and the value "b=c", because IndexOf finds the first sign.
        if (posIndStrWithEqualSign >= 0 && posIndStrWithEqualSign < splittedSearchStringPart.Length - 1)
        {
          // checkt ob vor dem Gleichheitszeichen eine passende Spalte steht zu jedem Teil des Suchstrings
          string columnName = splittedSearchStringPart.Substring(0, posIndStrWithEqualSign);

          // checkt ob filterwert in ""
          string filterValue = splittedSearchStringPart.Substring(posIndStrWithEqualSign + 1);

          if (filterValue.StartsWith(expressionSeperatorApostroph) && filterValue.EndsWith(expressionSeperatorApostroph))
          {
            // Only a lone quote reaches here, since a one-character string both starts and ends
            // with it; the whole part is then searched as text instead of being stripped.
            if (filterValue.Length < 2)
            {
              expressionList.Add(new KeyValuePair<string, string>("*", splittedSearchStringPart));
              continue;
            }

            filterValue = filterValue.Substring(1, filterValue.Length - 2);
          }

          IColumnIdentifier colIdent;
          colIdent = Global.Database.Schema.ColumnIdentifierFactory.Create(columnName); 

          // An unknown name keeps the whole part, sign included, as free text: "foo=1" with no
          // column foo is searched as "foo=1" in every column.
          if (columnIdentifierList.Contains(colIdent))
          {
            expressionList.Add(new KeyValuePair<string, string>(columnName, filterValue));
          }
          else
          {
            expressionList.Add(new KeyValuePair<string, string>("*", splittedSearchStringPart));
          }
        }
        else
        {
          expressionList.Add(new KeyValuePair<string, string>("*", splittedSearchStringPart));
        }
      }
     
      // Eigentliches erstellen des Suchkriteriums
      IParticleValueWildcard particleValWildcard = _particleFactory.CreateValueWildcard(MetaQueryDefinition.ValueWildcard.ARBITRARY_STRING);
      // Liste die die Condition-Listen pro Key beinhaltet
      Dictionary<IColumnIdentifier, IElementCondition[]> ConditionList = new Dictionary<IColumnIdentifier, IElementCondition[]>();

      // ConditionList maps each column to an array with one slot per expression; slot j holds that
      // column's condition for expression j, or stays null when the column was skipped. The OR
      // mode reads this grid per column and the AND mode per expression. One wildcard particle is
      // shared by every LIKE pattern built in this loop.
      for (int expressionListCount = 0; expressionListCount < expressionList.Count; expressionListCount++)
      {
        KeyValuePair<string, string> expression = expressionList[expressionListCount];
        bool containsLetters = false;

        string expressionValue = expression.Value;
        
        // A single letter anywhere, as in "12a", marks the value as text, so numeric columns are
        // skipped for it.
        for (int i = 0; i < expressionValue.Length; i++)
        {
          if (Char.IsLetter(expressionValue[i]))
          {
            containsLetters = true;
            break;
          }
        }

        foreach (IColumnSchema column in columnList)
        {
          // A part with a column key applies only to the column of that name, matched
          // case-insensitively under the current culture; "*" parts apply to every column.
          if (expression.Key != "*" && !column.ColumnIdentifier.ColumnName.Equals(expression.Key, StringComparison.CurrentCultureIgnoreCase))
          {
            continue;
          }

          // Table-typed columns (their type code is Object, as for every type without a code of
          // its own) and primary-key columns are never searched.
          if (Global.Core.Reflection.ReflectionManager.GetTypeCode(column.DataType) == TypeCodeGI.Object)
          {
            continue;
          }

          if (column.TableSchema.IsPartOfPrimaryKey(column.ColumnIdentifier))
          {
            continue;
          }

          TypeCodeGI typeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(column.DataType);

          bool isTypeNumeric = Global.Core.Reflection.ReflectionManager.IsTypeNumeric(typeCode);

          // Suche nicht über Buchstaben in nummerischen Spalten
          if (containsLetters && isTypeNumeric)
          {
            continue;
          }

          // konvertiert string in spalten type
          object valuesSplittedSearchExpression = TypeConversionHelper.ObjectToType(expression.Value, column.DataType, null, Global.Core.CultureGUI);          
          
          // A null result from TypeConversionHelper.ObjectToType skips this column for this part
          // and leaves its slot null.
          if (valuesSplittedSearchExpression == null)
          {
            continue;
          }

          IParticleColumn e1;
          IParticleValue particleValString;
          IElementCondition newCondition;

          e1 = _particleFactory.CreateColumn(column.ColumnIdentifier);

          // Numeric columns are matched with EQUAL on the converted value. Any other searchable
          // column is upper-cased on both sides and matched with LIKE against the value placed
          // between two ARBITRARY_STRING wildcards.
          if (isTypeNumeric)
          {
            particleValString = _particleFactory.CreateValue(valuesSplittedSearchExpression);
            newCondition = Create(e1, MetaQueryDefinition.RelationalOperatorBinary.EQUAL, particleValString);
          }
          else
          {
            List<Object> elementSequenece = new List<object>()
            {
              particleValWildcard,
              valuesSplittedSearchExpression.ToString().ToUpper(),
              particleValWildcard
            };

            particleValString = _particleFactory.CreateValue(elementSequenece);
            
            IFunction functionE1;
            
            functionE1 = _functionFactory.Create(e1, null, MetaQueryDefinition.FunctionZeroParameter.TO_UPPER); 
            
            newCondition = Create(functionE1, MetaQueryDefinition.RelationalOperatorBinary.LIKE, particleValString);
          }

          // The slot array is created the first time a column yields a condition and is sized to
          // the number of expressions, so any later part can fill its index.
          if (!ConditionList.ContainsKey(column.ColumnIdentifier))
          {
            ConditionList.Add(column.ColumnIdentifier, new IElementCondition[expressionList.Count]);
          }

          ConditionList[column.ColumnIdentifier][expressionListCount] = newCondition;
        }
      }

      List<IElementCondition> conditions = new List<IElementCondition>();

      // OR mode: the conditions of each column are ORed, and the per-column groups are then ORed
      // again, so a match on any part in any column suffices. For the example this gives (city
      // LIKE PARIS OR city LIKE 42) OR (zip EQUAL 42).
      if (connectUsingOr)
      {
        // Zusammenhängen mit oder
         
        foreach (IColumnIdentifier key in ConditionList.Keys)
        {
          List<IElementCondition> conditionOfOneType = new List<IElementCondition>();
          for (int j = 0; j < ConditionList[key].Length; j++)
          {
            if (ConditionList[key][j] != null)
            {
              conditionOfOneType.Add(ConditionList[key][j]);
            }
          }

          if (conditionOfOneType.Count == 0)
          { 
            continue;
          }

          IElementCondition oredConditionPerSpecificParticleColumn;
          oredConditionPerSpecificParticleColumn = Create(MetaQueryDefinition.RelationalOperatorBinary.OR, conditionOfOneType);

          conditions.Add(oredConditionPerSpecificParticleColumn);
        }

        if (conditions.Count > 0)
        {
          condition = Create(MetaQueryDefinition.RelationalOperatorBinary.OR, conditions);
        }
      }
      else
      {
        // Zusammenhängen mit und

        for (int j = 0; j < expressionList.Count; j++)
        {
          // AND mode: for each part, the conditions across all columns are ORed, and the parts are
          // then ANDed, so every part must match in some column. For the example this gives (city
          // LIKE PARIS) AND (city LIKE 42 OR zip EQUAL 42).
          List<IElementCondition> conditionOfOneType = new List<IElementCondition>();

          foreach (IColumnIdentifier key in ConditionList.Keys)
          {
            if (ConditionList[key][j] != null)
            {
              conditionOfOneType.Add(ConditionList[key][j]);
            }
          }

          // A part with no condition in any column, such as a word with letters when only numeric
          // columns are given, is dropped rather than making the AND unmatchable.
          if (conditionOfOneType.Count == 0)
          {
            continue;
          }

          IElementCondition oredConditionPerPart;
          oredConditionPerPart = Create(MetaQueryDefinition.RelationalOperatorBinary.OR, conditionOfOneType);
          
          conditions.Add(oredConditionPerPart);
        }

        if (conditions.Count > 0)
        {
          condition = Create(MetaQueryDefinition.RelationalOperatorBinary.AND, conditions);
        }
      }

      return condition;
    }

    #endregion
  }
}
