using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database
{
   /// <summary>
	/// Used to access the static constructor methods.
	/// </summary>
	class EnvironmentData : IEnvironmentData
	{
      private ICopyDataRowManager _copyDataRowManager = null;

      #region IEnvironmentData Members

      /// <summary>
      /// Gets a copy data row manager instance.
      /// </summary>
      public ICopyDataRowManager CopyDataRowManager
      {
         get
         {
            // Created on first read. Setting null makes the next read create a fresh manager.
            if (_copyDataRowManager == null)
            {
               _copyDataRowManager = new CopyDataRowManager();
            }

            return _copyDataRowManager;
         }
         set
         {
            // Allows another manager to be put in place of the default one.
            _copyDataRowManager = value;
         }
      }

      #endregion IEnvironmentData Members
	}
}
