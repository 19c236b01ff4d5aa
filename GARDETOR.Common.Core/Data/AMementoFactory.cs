/*
 * Abstract base with only a protected constructor; it holds no state.
 */
namespace GARDETOR.Common.Core.Data
{
	public abstract class AMementoFactory
	{
		protected AMementoFactory()
		{
		}
	}
}
