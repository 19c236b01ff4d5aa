using GARDETOR.Common.Core;
using GARDETOR.Common.Database;
using System;

namespace GARDETOR.Common.Office.Database
{
    /// <summary>
    /// Represents a database office application.
    /// </summary>
    public interface IDatabaseApplication : IOfficeApplication, IBasic, IDisposable
    {
        #region Properties

        /// <summary>
        /// The current database.
        /// </summary>
        IDatabase CurrentDatabase { get; }

        #endregion
    }
}
