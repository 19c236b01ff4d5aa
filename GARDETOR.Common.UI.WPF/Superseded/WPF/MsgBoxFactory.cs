/*
 * Creates a new MsgBox on each Create call; Owner is only stored.
 */
namespace GARDETOR.Common.UI.WPF
{
	using System;

	internal class MsgBoxFactory : IMsgBoxFactory
	{
		public IntPtr Owner
		{
			get;
			set;
		}
		public IMsgBox Create()
		{
			return new MsgBox();
		}
	}
}
