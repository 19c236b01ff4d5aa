/*
 * Holds the settable manager that copies values between data rows.
 */
using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database
{
	public interface IEnvironmentData
	{
        ICopyDataRowManager CopyDataRowManager { get; set; }
	}
}
