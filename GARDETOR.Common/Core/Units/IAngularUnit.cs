/*
 * An angular unit sized in radians. For example, a degree would report about 0.0174533.
 */
namespace GARDETOR.Common.Core.Units
{
	public interface IAngularUnit: IUnit
	{
		double RadiansPerUnit { get; }
	}
}
