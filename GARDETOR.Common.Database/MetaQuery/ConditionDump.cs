/*
 * Implements ICondition as a memento, whose AMemento base is built either from a live condition or
 * from a property-set representation, each time with the shared meta-information lookup table. The
 * three arguments are not available on this type, and reading any of them throws
 * NotSupportedException. The three operators are plain auto-properties with public setters that
 * nothing here assigns.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Global;


namespace GARDETOR.Common.Database.MetaQuery
{
  internal class ConditionDump : AMemento, ICondition
  {
    public ConditionDump(ICondition toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
      : base(toDump, metaInformationLookUpTable) 
    {
    }

    public ConditionDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
      : base(propertySetRepresentation, metaInformationLookUpTable) 
    {
    }

    #region ICondition Members

    public IElementCondition Argument1
    {
      get { throw new NotSupportedException(); }
    }

    public IElementCondition Argument2
    {
      get { throw new NotSupportedException(); }
    }

    public IElementCondition Argument3
    {
      get { throw new NotSupportedException(); }
    }

    public MetaQueryDefinition.RelationalOperatorBinary BinaryRelationalOperator
    {
      get;
      set;
    }

    public MetaQueryDefinition.RelationalOperatorTernary TernaryRelationalOperator
    {
      get;
      set;
    }

    public MetaQueryDefinition.RelationalOperatorUnary UnaryRelationalOperator
    {
      get;
      set;
    }

    #endregion
  }
}
