namespace GARDETOR.Common.Core.Security
{
	/// <summary>
	/// A higher value means more rights; FieldOperational is 3, System 4.
	/// </summary>
	public enum UserRole
	{
		None,
		User,
		Administrator,
		FieldOperational = 3,
		System = 4
	}
}
