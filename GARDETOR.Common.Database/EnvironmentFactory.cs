/*
 * Sets up the database layer once per process. After the core setup it installs the connection
 * information, schema, adapter and data table environments into the global database settings. It
 * then registers the SQLite ADO.NET provider in the system.data configuration section and appends
 * the SpatiaLite folder matching the process bitness to Path. Each of these two registration steps
 * logs and swallows its own exceptions, so a failure in one stops neither the other nor the call.
 */
using System;
using System.Configuration;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Database
{
    public class EnvironmentFactory
    {
        #region Private Fields

        private static bool _created = false;

        #endregion Private Fields

        #region Public Methods

        public static void Create()
        {
            if (_created)
            {
                return;
            }

            // The flag is set before any work is done, so a second call returns at once even if
            // the first one failed partway.
            _created = true;
            EnvironmentFactoryPCL.Create();

            GARDETOR.Global.Database.ConnectionInformation = new EnvironmentConnectionInformation();
            GARDETOR.Global.Database.Schema = new EnvironmentSchema();
            GARDETOR.Global.Database.Adapter = new EnvironmentAdapter();
            GARDETOR.Global.Database.DataTableFactory = new DataTableFactory();

            // Add system data provider
            try
            {
                var dataSetSystemData = ConfigurationManager.GetSection("system.data") as System.Data.DataSet;
                // Adds a row (name, description, invariant name, assembly-qualified factory type)
                // to the provider table, so DbProviderFactories can resolve System.Data.SQLite
                // without an entry in the application config. If the section is missing, the cast
                // yields null and the resulting exception is logged below.
                dataSetSystemData.Tables[0].Rows.Add("SQLite Data Provider", ".Net Framework Data Provider for SQLite", "System.Data.SQLite", "System.Data.SQLite.SQLiteFactory, System.Data.SQLite");
            }
            catch (Exception ex)
            {
                GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex);
            }

            // Add SpatiaLite to system %PATH%
            try
            {
                IDirectoryPath directoryPathExecutable = GARDETOR.Global.Core.Reflection.ReflectionManager.GetAssemblyFilePath(GARDETOR.Global.Core.Reflection.ReflectionManager.GetExecutingAssembly()).ParentDirectoryPath;
                IDirectoryPath directoryPathSpatiaLite;
                // Example: a 64-bit process gets "<exe folder>\x64\SpatiaLite", while a 32-bit one
                // gets "<exe folder>\x86\SpatiaLite".
                if (Environment.Is64BitProcess)
                {
                    directoryPathSpatiaLite = directoryPathExecutable.AppendDirectoryPath("x64");
                }
                else
                {
                    directoryPathSpatiaLite = directoryPathExecutable.AppendDirectoryPath("x86");
                }

                directoryPathSpatiaLite = directoryPathSpatiaLite.AppendDirectoryPath("SpatiaLite");
                string environmentVariablePathValue = GARDETOR.Global.Core.EnvironmentVariables.GetEnvironmentVariableProcess("Path");
                // Appends after a semicolon, so folders already on Path keep precedence over the
                // SpatiaLite folder.
                GARDETOR.Global.Core.EnvironmentVariables.SetEnvironmentVariableProcess("Path", string.Format("{0};{1}", environmentVariablePathValue, directoryPathSpatiaLite.RawPathCorrected));
            }
            catch (Exception ex)
            {
                GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex);
            }
        }

        #endregion Public Methods
    }
}
