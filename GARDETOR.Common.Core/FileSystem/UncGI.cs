/*
 * Resolves a path's UNC details lazily: the first read of any property calls APIWin32.GetUncInfo
 * once and caches both the returned info and the error code, and later reads return those cached
 * values, even after a failed lookup.
 */
using System.Management;
namespace GARDETOR.Common.Core.FileSystem
{
    #pragma warning disable 1591
    internal class UncGI
    {
        private bool _initialized;
        private APIWin32.UncInfo _uncInfo;
        /// <summary>
        /// Zero means success; IsValid tests exactly that, and ErrorCode exposes the raw value.
        /// </summary>
        private int _errCode;
        private string _path = "";

        public UncGI (string path)
        {
            this._path = path;
        }


        #region Initialization
        /// <summary>
        /// Sets _initialized only after the call returns, so a lookup that throws is tried again on
        /// the next property read.
        /// </summary>
        private void Initialize()
        {
            this._uncInfo = APIWin32.GetUncInfo(this._path, out this._errCode);

            this._initialized = true;
        }
        #endregion Initialization

        #region Public Properties
        public string UniversalPath
        {
            get
            {
                if (!this._initialized) { this.Initialize(); }
                return this._uncInfo.UniversalName;
            }
        }

        public string ConnectionName
        {
            get
            {
                if (!this._initialized) { this.Initialize(); }
                return this._uncInfo.ConnectionName;
            }
        }

        public string RemainingPath
        {
            get
            {
                if (!this._initialized) { this.Initialize(); }
                return this._uncInfo.RemainingPath;
            }
        }

        public bool IsValid
        {
            get
            {
                if (!this._initialized) { this.Initialize(); }
                return this._errCode == 0;
            }
        }

        public int ErrorCode
        {
            get
            {
                if (!this._initialized) { this.Initialize(); }
                return this._errCode;
            }
        }
        #endregion Public Properties
    }
#pragma warning restore 1591
}
