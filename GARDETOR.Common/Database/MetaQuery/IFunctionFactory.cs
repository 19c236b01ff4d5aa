/*
 * Builds IFunction objects in three arities, with zero, one or two parameters. Each arity comes in
 * two forms: a column name with plain object parameters, or an IElementFunction with
 * IParticleValue parameters. The keyword enum type passed selects the overload, so the parameter
 * count is matched to the keyword at compile time.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IFunctionFactory
    {
        /// <summary>
        /// Example: a parameterless function on column Price with alias P is built from "Price",
        /// "P" and a FunctionZeroParameter keyword.
        /// </summary>
        IFunction Create(
                            string columnName,
                            string alias,
                            MetaQueryDefinition.FunctionZeroParameter functionZeroParameterKeyWord);

        IFunction Create(
                            IElementFunction element,
                            string alias,
                            MetaQueryDefinition.FunctionZeroParameter functionZeroParameterKeyWord);

        IFunction Create(string columnName,
                            string alias,
                            MetaQueryDefinition.FunctionOneParameter functionOneParameterKeyWord,
                            object parameter1);

        IFunction Create(
                            IElementFunction element,
                            string alias,
                            MetaQueryDefinition.FunctionOneParameter functionOneParameterKeyWord,
                            IParticleValue parameter1);
        IFunction Create(
                            string columnName,
                            string alias,
                            MetaQueryDefinition.FunctionTwoParameter functionTwoParameterKeyWord,
                            object parameter1,
                            object parameter2);

        IFunction Create(
                            IElementFunction element,
                            string alias,
                            MetaQueryDefinition.FunctionTwoParameter functionTwoParameterKeyWord,
                            IParticleValue parameter1,
                            IParticleValue parameter2);
    }
}
