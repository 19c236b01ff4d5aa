/*
 * Describes a function applied to a column or other element, with an optional alias and zero, one
 * or two value parameters; ConditionFactory uses the zero-parameter form to build the TO_UPPER
 * wrapper for text searches. Each constructor sets the keyword of its own arity. The other two
 * keywords keep the value -1 cast to their enum from the field initialisers, and unused parameters
 * stay null.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Global;


namespace GARDETOR.Common.Database.MetaQuery
{
  internal class Function : IFunction
  {
    /// <summary>
    /// Stays empty unless a non-null alias is passed, so Alias never returns null.
    /// </summary>
    private string alias = "";
    private IElementFunction element;
    private MetaQueryDefinition.FunctionZeroParameter functionZeroParameterKeyWord = (MetaQueryDefinition.FunctionZeroParameter)(-1);
    private MetaQueryDefinition.FunctionOneParameter functionOneParameterKeyWord = (MetaQueryDefinition.FunctionOneParameter)(-1);
    private MetaQueryDefinition.FunctionTwoParameter functionTwoParameterKeyWord = (MetaQueryDefinition.FunctionTwoParameter)(-1);
    private IParticleValue parameter1;
    private IParticleValue parameter2; 
  
    public Function(IElementFunction element, string alias, MetaQueryDefinition.FunctionZeroParameter functionZeroParameterKeyWord)
    {
      this.element = element;
      if (alias != null)
        this.alias = alias;
      this.functionZeroParameterKeyWord = functionZeroParameterKeyWord;
    }
  
    public Function(IElementFunction element, string alias, MetaQueryDefinition.FunctionOneParameter functionOneParameterKeyWord, IParticleValue parameter1)
    {
      this.element = element;
      if (alias != null)
        this.alias = alias;
      this.functionOneParameterKeyWord = functionOneParameterKeyWord;
      this.parameter1 = parameter1;
    }

    public Function(IElementFunction element, string alias, MetaQueryDefinition.FunctionTwoParameter functionTwoParameterKeyWord, IParticleValue parameter1, IParticleValue parameter2)
    {
      this.element = element;
      if (alias != null)
        this.alias = alias;
      this.functionTwoParameterKeyWord = functionTwoParameterKeyWord;
      this. parameter1 = parameter1;
      this.parameter2 = parameter2;
    }
    
    #region Eigenschaften
      
    public IElementFunction Element { get { return element; } }
    /// <summary>
    /// The alias is trimmed on every read, so the aliases " x " and "x" read the same and compare
    /// equal.
    /// </summary>
    public string Alias { get { return alias.Trim(); } }
    public MetaQueryDefinition.FunctionZeroParameter FunctionZeroParameterKeyWord { get { return functionZeroParameterKeyWord; } }
    public MetaQueryDefinition.FunctionOneParameter FunctionOneParameterKeyWord { get { return functionOneParameterKeyWord; } }
    public MetaQueryDefinition.FunctionTwoParameter FunctionTwoParameterKeyWord { get { return functionTwoParameterKeyWord; } }
    public IParticleValue Parameter1 { get { return parameter1; } } 
    public IParticleValue Parameter2 { get { return parameter2; } } 

    #endregion

    #region IObjectCompare Members

    /// <summary>
    /// Equal when both are the same reference, or when the other object is any IFunction whose
    /// three keywords, trimmed alias, element and both parameters each pass
    /// CompareHelper.CompareUsingEqualsConsideringNull. Since unused keywords hold -1, functions of
    /// different arity differ in their keyword fields.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (base.Equals(obj))
        return true;

      IFunction other = obj as IFunction;

      if (other == null)
        return false;

      return (CompareHelper.CompareUsingEqualsConsideringNull(this.FunctionOneParameterKeyWord, other.FunctionOneParameterKeyWord) &&
              CompareHelper.CompareUsingEqualsConsideringNull(this.FunctionTwoParameterKeyWord, other.FunctionTwoParameterKeyWord) &&
              CompareHelper.CompareUsingEqualsConsideringNull(this.FunctionZeroParameterKeyWord, other.FunctionZeroParameterKeyWord) &&
              CompareHelper.CompareUsingEqualsConsideringNull(this.Alias, other.Alias) &&
              CompareHelper.CompareUsingEqualsConsideringNull(this.Element, other.Element) &&
              CompareHelper.CompareUsingEqualsConsideringNull(this.Parameter1, other.Parameter1) &&
              CompareHelper.CompareUsingEqualsConsideringNull(this.Parameter2, other.Parameter2));
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    #endregion
  }
}
