/*
 * A length unit sized in meters. For example, a kilometer would report 1000.
 */
namespace GARDETOR.Common.Core.Units
{
	public interface ILinearUnit: IUnit
	{
		double MetersPerUnit { get; }
	}
}
