namespace GARDETOR.Common.Core.Security
{
	/// <summary>
	/// System is 4, so the value 3 is unused.
	/// </summary>
	public enum UserRole
	{
		Guest,
		User,
		Administrator,
		System = 4
	}
}
