/*
 * Represents one predicate of a meta query in one of four forms: a unary test on one argument, a
 * binary comparison or link of two arguments, a binary operator over a list, or a ternary test on
 * three arguments. Each constructor sets one operator field from its parameter and the other two
 * to -1 cast to their enum, so the form can be read from which field is not -1. The properties
 * marked IncludeInMemento describe the state handed to MementoFactoryMetaQuery by CreateMemento,
 * but a memento cannot be applied back.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Global;


namespace GARDETOR.Common.Database.MetaQuery
{
  internal class Condition : ICondition, Core.Data.IMementoOriginator
  {
    private IElementCondition argument1;
    private IElementCondition argument2;
    private IElementCondition argument3;
    private MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator;
    private MetaQueryDefinition.RelationalOperatorTernary ternaryRelationalOperator;
    private MetaQueryDefinition.RelationalOperatorUnary unaryRelationalOperator;

    #region Kostruktoren


    /// <summary>
    /// Unary form: argument2 and argument3 stay null.
    /// </summary>
    public Condition(IElementCondition argument1, MetaQueryDefinition.RelationalOperatorUnary unaryRelationalOperator)
    {
      this.argument1 = argument1;
      this.binaryRelationalOperator = (MetaQueryDefinition.RelationalOperatorBinary)(-1);
      this.ternaryRelationalOperator = (MetaQueryDefinition.RelationalOperatorTernary)(-1);
      this.unaryRelationalOperator = unaryRelationalOperator;
    }

    public Condition(IElementCondition argument1, MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator, IElementCondition argument2)
    {
      this.argument1 = argument1;
      this.argument2 = argument2;
      this.binaryRelationalOperator = binaryRelationalOperator;
      this.ternaryRelationalOperator = (MetaQueryDefinition.RelationalOperatorTernary)(-1);
      this.unaryRelationalOperator = (MetaQueryDefinition.RelationalOperatorUnary)(-1);
    }

    /// <summary>
    /// List form, which ConditionFactory uses to join several conditions with AND or OR. The list
    /// sits in argument1 and argument2 stays null, so this form differs from the two-argument
    /// binary form only in what argument1 holds.
    /// </summary>
    public Condition(MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator, IElementConditionList elements)
    {
      this.argument1 = elements;
      this.binaryRelationalOperator = binaryRelationalOperator;
      this.ternaryRelationalOperator = (MetaQueryDefinition.RelationalOperatorTernary)(-1);
      this.unaryRelationalOperator = (MetaQueryDefinition.RelationalOperatorUnary)(-1);
    }

    public Condition(IElementCondition argument1, MetaQueryDefinition.RelationalOperatorTernary ternaryRelationalOperator, IElementCondition argument2, IElementCondition argument3)
    {
      this.argument1 = argument1;
      this.argument2 = argument2;
      this.argument3 = argument3;
      this.binaryRelationalOperator = (MetaQueryDefinition.RelationalOperatorBinary)(-1);
      this.ternaryRelationalOperator = ternaryRelationalOperator;
      this.unaryRelationalOperator = (MetaQueryDefinition.RelationalOperatorUnary)(-1);
    }


    #endregion

    #region Eigenschaften

    [Core.Data.IncludeInMemento]
    public IElementCondition Argument1
    {
      get { return argument1; }
    }

    [Core.Data.IncludeInMemento]
    public IElementCondition Argument2
    {
      get { return argument2; }
    }

    [Core.Data.IncludeInMemento]
    public IElementCondition Argument3
    {
      get { return argument3; }
    }

    [Core.Data.IncludeInMemento]
    public MetaQueryDefinition.RelationalOperatorBinary BinaryRelationalOperator
    {
      get { return binaryRelationalOperator; }
    }

    [Core.Data.IncludeInMemento]
    public MetaQueryDefinition.RelationalOperatorTernary TernaryRelationalOperator
    {
      get { return ternaryRelationalOperator; }
    }

    [Core.Data.IncludeInMemento]
    public MetaQueryDefinition.RelationalOperatorUnary UnaryRelationalOperator
    {
      get { return unaryRelationalOperator; }
    }

    #endregion

    #region IMementoOriginator Member

    /// <summary>
    /// Delegates snapshot creation to MementoFactoryMetaQuery and passes the lookup table on.
    /// </summary>
    public Core.Data.IMemento CreateMemento(Core.Data.IMementoMetaInformationLookUpTable metaInformationLookUpTable)
    {
      return MementoFactoryMetaQuery.CreateCondition(this, metaInformationLookUpTable);
    }

    /// <summary>
    /// Restoring is not supported: any call throws NotSupportedException, so a condition can be
    /// saved but not reloaded in place.
    /// </summary>
    public void SetMemento(Core.Data.IMemento memento)
    {
      throw new NotSupportedException();
    }

    #endregion

    /// <summary>
    /// Equal when both are the same reference, or when the other object is any ICondition whose
    /// three operators and three arguments each pass
    /// CompareHelper.CompareUsingEqualsConsideringNull. Because unused operators hold -1,
    /// conditions of different forms differ in their operator fields.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (base.Equals(obj))
        return true;

      ICondition other = obj as ICondition;

      if (other == null)
        return false;


      return (CompareHelper.CompareUsingEqualsConsideringNull(this.UnaryRelationalOperator, other.UnaryRelationalOperator) && 
              CompareHelper.CompareUsingEqualsConsideringNull(this.BinaryRelationalOperator, other.BinaryRelationalOperator) && 
              CompareHelper.CompareUsingEqualsConsideringNull(this.TernaryRelationalOperator, other.TernaryRelationalOperator) && 
              CompareHelper.CompareUsingEqualsConsideringNull(this.Argument1, other.Argument1) && 
              CompareHelper.CompareUsingEqualsConsideringNull(this.Argument2, other.Argument2) && 
              CompareHelper.CompareUsingEqualsConsideringNull(this.Argument3, other.Argument3));
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
