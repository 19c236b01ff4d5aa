using System;
using System.Globalization;
using System.Linq;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Cryptography;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Networking.Http;
using GARDETOR.Common.UI.UserInput;

namespace GARDETOR.Examples
{
    /// <summary>
    /// Short example of the GARDETOR.Common.* library: starts the environments the way the add-ins do,
    /// then calls a few public members of each part on the command line's input and prints what comes
    /// back, or the authorization gate's refusal where the path reaches it.
    /// Usage: LibraryExample.exe &lt;file path&gt; &lt;sqlite file&gt; &lt;url&gt;, or LibraryExample.exe --gibox
    /// </summary>
    internal static class Program
    {
        #region Methods

        [STAThread]
        private static int Main(string[] args)
        {
            bool gibox = args.Length == 1 && args[0] == "--gibox";
            if (args.Length != 3 && !gibox)
            {
                Console.Error.WriteLine("usage: LibraryExample.exe <file path> <sqlite file> <url> | --gibox");
                return 2;
            }

            // The add-ins' order: Core and the main assembly first, then Networking (here also
            // Database) and UI, then the default frame. The add-ins' handler shows a WPF message box,
            // which Mono cannot show, so the example's frame takes the default (block) handler.
            Common.Core.EnvironmentFactory.Create();
            Global.Core.Reflection.ApplicationMainAssembly = Global.Core.Reflection.ReflectionManager.GetExecutingAssembly();
            Common.Networking.EnvironmentFactory.Create();
            Common.Database.EnvironmentFactory.Create();
            Common.UI.WPF.EnvironmentFactory.Create();
            Global.Core.BasicFrameDefault = Global.Core.BasicFrameFactory.Create();
            Console.WriteLine("authorization gate initialized: {0}", Global.Core.AuthorizationManagerDefault.Initialized);
            if (gibox)
            {
                // WinForms: the GIBox question, answered by the user.
                Console.WriteLine("UI: GIBox answer: {0}", Common.UI.GIBox.Question_YesNo("Save the changes?"));
                return 0;
            }

            RunUI(args);
            RunCore(args[0]);
            RunDatabase(args[1]);
            RunNetworking(args[2]);
            return 0;
        }

        /// <summary>
        /// UI: parses the command line with the UI part's arguments manager.
        /// </summary>
        private static void RunUI(string[] args)
        {
            try
            {
                IArgumentFactory factory = Global.UI.UserInput.ArgumentFactory;
                var path = factory.CreateArgumentParameter<string>("path", "", 0);
                var sqlite = factory.CreateArgumentParameter<string>("sqlite", "", 1);
                var url = factory.CreateArgumentParameter<string>("url", "", 2);
                factory.CreateArgumentsManager(Global.Core.BasicFrameDefault, new IArgument[] { path, sqlite, url }).ParseArguments(args, CultureInfo.InvariantCulture);
                Console.WriteLine("UI: parsed arguments: path='{0}' sqlite='{1}' url='{2}'", path.Value, sqlite.Value, url.Value);
            }
            catch (AuthorizationException ex)
            {
                Console.WriteLine("UI: refused by the authorization gate: {0}", ex.GetType().FullName);
            }
        }

        /// <summary>
        /// Core: file system information of the path and the SHA-256 of the file.
        /// </summary>
        private static void RunCore(string rawPath)
        {
            // A relative path has no parent folder of its own, so it is made absolute first.
            IFilePath filePath = Global.Core.FileSystem.PathFactory.CreateFilePath(System.IO.Path.GetFullPath(rawPath));
            Console.WriteLine("Core: file '{0}': exists {1}", filePath.Name, filePath.IsExisting);
            IDirectoryPath directoryPath = filePath.ParentDirectoryPath;
            var files = Global.Core.FileSystem.FileSystemManager.GetFiles(directoryPath, "*", false);
            Console.WriteLine("Core: files of its folder: {0}", string.Join(" ", files.Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal)));
            if (filePath.IsExisting)
            {
                using (var stream = Global.Core.FileSystem.FileSystemManager.OpenFile(filePath, FileModeGI.Open, FileAccessGI.Read, FileShareGI.ReadWrite))
                {
                    byte[] hash = Global.Core.Cryptography.HashAlgorithmFactory.Create(HashAlgorithm.SHA256).ComputeHash(stream);
                    Console.WriteLine("Core: SHA-256 {0}", BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant());
                }
            }
        }

        /// <summary>
        /// Database: opens the SQLite file through an adapter and lists its tables.
        /// </summary>
        private static void RunDatabase(string sqliteFile)
        {
            var connectionInformation = Global.Database.ConnectionInformation.ConnectionInformationFactory.CreateSQLite(sqliteFile);
            Console.WriteLine("Database: connection string: {0}", connectionInformation.ConnectionString);
            try
            {
                var adapter = Global.Database.Adapter.DatabaseAdapterFactory.Create(Global.Core.BasicFrameDefault, connectionInformation);
                Console.WriteLine("Database: tables: {0}", string.Join(" ", adapter.GetDataTableNames(null)));
            }
            catch (AuthorizationException ex)
            {
                Console.WriteLine("Database: refused by the authorization gate: {0}", ex.GetType().FullName);
            }
        }

        /// <summary>
        /// Networking: sends a GET with the HTTP client and prints the status line.
        /// </summary>
        private static void RunNetworking(string url)
        {
            var uri = new Uri(url);
            IHttpRequest request = Global.Networking.Http.HttpFactory.CreateRequest(HttpRequestMethod.GET, uri.PathAndQuery, null, new Version(1, 0), null, null);
            if (request.HeaderFields == null)
            {
                Console.WriteLine("Networking: request GET {0}: no header fields, the authorization gate refused the property set", uri.PathAndQuery);
            }
            try
            {
                IHttpResponse response = new HttpClientTCP(Global.Core.BasicFrameDefault, uri.Host, uri.Port).SendRequest(request);
                Console.WriteLine("Networking: HTTP/{0} {1} {2}", response.Version.ToString(2), (int)response.StatusCode, response.StatusMessage);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Networking: SendRequest to {0}:{1} threw {2}: {3}", uri.Host, uri.Port, ex.GetType().FullName, ex.Message);
            }
        }

        #endregion
    }
}
