/*
 * Builds Function instances for zero, one and two parameters. Overloads taking a column name
 * create the column particle through the injected particle factory and wrap plain object
 * parameters with CreateValue. Overloads taking an element and particle values pass them to
 * Function as given. Function keeps a null alias as the empty alias.
 */
using GARDETOR.Common.Core.Conversion;

namespace GARDETOR.Common.Database.MetaQuery
{
  internal class FunctionFactory : IFunctionFactory
  {
    #region private Member

    private IParticleFactory _particleFactory;

    #endregion

    public FunctionFactory(IParticleFactory particleFactory)
    {
      _particleFactory = particleFactory;
    }

    #region public Funktionen

    public IFunction Create(string columnName, string alias, MetaQueryDefinition.FunctionZeroParameter functionZeroParameterKeyWord)
    {
      return new Function(_particleFactory.CreateColumn(columnName), alias, functionZeroParameterKeyWord);
    }

    public IFunction Create(IElementFunction element, string alias, MetaQueryDefinition.FunctionZeroParameter functionZeroParameterKeyWord)
    {
      return new Function(element, alias, functionZeroParameterKeyWord);
    }

    /// <summary>
    /// Any object, including one that already is a particle, goes through CreateValue here; unlike
    /// ConditionFactory, this factory does no IElementCondition check.
    /// </summary>
    public IFunction Create(string columnName, string alias, MetaQueryDefinition.FunctionOneParameter functionOneParameterKeyWord, object parameter1)
    {
      IParticleColumn element = _particleFactory.CreateColumn(columnName);
      IParticleValue valueParameter1 = _particleFactory.CreateValue(parameter1);

      return new Function(element, alias, functionOneParameterKeyWord, valueParameter1);
    }

    public IFunction Create(IElementFunction element, string alias, MetaQueryDefinition.FunctionOneParameter functionOneParameterKeyWord, IParticleValue parameter1) 
    {
      return new Function(element, alias, functionOneParameterKeyWord, parameter1);
    }

    public IFunction Create(string columnName, string alias, MetaQueryDefinition.FunctionTwoParameter functionTwoParameterKeyWord, object parameter1, object parameter2)
    {
      IParticleColumn element = _particleFactory.CreateColumn(columnName);
      IParticleValue valueParameter1 = _particleFactory.CreateValue(parameter1);
      IParticleValue valueParameter2 = _particleFactory.CreateValue(parameter2);

      return new Function(element, alias, functionTwoParameterKeyWord, valueParameter1, valueParameter2);
    }

    public IFunction Create(IElementFunction element, string alias, MetaQueryDefinition.FunctionTwoParameter functionTwoParameterKeyWord, IParticleValue parameter1, IParticleValue parameter2)
    {
      return new Function(element, alias, functionTwoParameterKeyWord, parameter1, parameter2);
    }

    #endregion
  }
}
