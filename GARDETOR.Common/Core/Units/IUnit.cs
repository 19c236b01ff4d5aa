/*
 * Basic unit description: a name, an SI symbol and a conversion factor.
 */
namespace GARDETOR.Common.Core.Units
{
	public interface IUnit
	{
		double ConversionFactor { get; }
		string Name { get; }
		string SIUnitSymbol { get; }
	}
}
