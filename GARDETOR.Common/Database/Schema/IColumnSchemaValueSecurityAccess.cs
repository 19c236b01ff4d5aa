using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface representing a column schema value security access. This interface provides properties for gaining access to the value security levels.
    /// </summary>
    public interface IColumnSchemaValueSecurityAccess
    {
        #region Properties

        /// <summary>
        /// Gets the read access role.
        /// </summary>
        /// <value>
        /// The read access.
        /// </value>
        UserRole ReadAccess { get; }

        /// <summary>
        /// Gets the user role giving write access to the value.
        /// </summary>
        /// <value>
        /// The write access.
        /// </value>
        UserRole WriteAccess { get; }

        #endregion Properties
    }
}
