/*
 * Security contexts a manager can be in: Application, which is 0 and the default, GISServer or OS.
 */
namespace GARDETOR.Common.Core.Security
{
	public enum SecurityContext
	{
		Application,
		GISServer,
		OS
	}
}
