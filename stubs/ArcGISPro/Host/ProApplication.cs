// Part of the ArcGIS Pro stand-in host: does ArcGIS Pro's part for one add-in and no more. It opens a
// map view, creates the add-in's module, registers it under its DAML id and initializes it (at start if
// its autoLoad is true, else on the first click or the first FindModule of its id), and executes the user's commands: click the button, show or set the map view's extent, list the map's
// layers, close ArcGIS Pro. An exception that an add-in call throws is printed.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

using ArcGIS.Core.Geometry;
using ArcGIS.Desktop.Framework;
using ArcGIS.Desktop.Framework.Contracts;
using ArcGIS.Desktop.Mapping;
using Module = ArcGIS.Desktop.Framework.Contracts.Module;

namespace ArcGISPro
{
    /// <summary>
    /// ArcGIS Pro with one add-in loaded (stand-in). Its methods are called on the main thread.
    /// </summary>
    public sealed class ProApplication
    {
        #region Fields

        private const string Commands = "click, extent, extent XMIN YMIN XMAX YMAX, layers, quit";

        private readonly TextWriter _output;
        private AddInConfiguration _configuration;
        private Assembly _addInAssembly;
        private Module _module;
        private Button _button;

        #endregion Fields

        #region Construction

        /// <param name="output">Where the host writes what it shows the user.</param>
        public ProApplication(TextWriter output)
        {
            _output = output;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Reads the add-in's Config.daml, loads its assembly, opens a map view with the starting extent,
        /// then loads the module if its autoLoad is true.
        /// </summary>
        public void Start(string addInAssemblyPath, string damlPath, Envelope startExtent)
        {
            _configuration = AddInConfiguration.Read(damlPath);
            _addInAssembly = Assembly.LoadFrom(addInAssemblyPath);

            MapView.Active = new MapView(new Map(), startExtent);
            _output.WriteLine("map view open, extent " + FormatExtent(MapView.Active.Extent));

            if (_configuration.AutoLoad)
                LoadModule();
            else
                FrameworkApplication.ModuleLoader = id => id == _configuration.ModuleId ? LoadModule() : null;
        }

        /// <summary>
        /// Creates the module, registers it under its id and initializes it.
        /// </summary>
        /// <returns>The module, or null if it could not be created.</returns>
        private Module LoadModule()
        {
            _module = (Module)CreateAddInObject(_configuration.ModuleClassName);
            if (_module == null)
                return null;
            FrameworkApplication.RegisterModule(_configuration.ModuleId, _module);

            try
            {
                _output.WriteLine($"module {_configuration.ModuleId} loaded, Initialize returned {_module.Initialize()}");
            }
            catch (Exception ex)
            {
                PrintException(_configuration.ModuleClassName + ".Initialize", ex);
            }
            return _module;
        }

        /// <summary>
        /// Executes one command line of the user.
        /// </summary>
        /// <returns>false, when ArcGIS Pro closes.</returns>
        public bool Execute(string commandLine)
        {
            string[] words = commandLine.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;

            switch (words[0])
            {
                case "click":
                    Click();
                    return true;
                case "extent":
                    Extent(words);
                    return true;
                case "layers":
                    Layers();
                    return true;
                case "quit":
                    return !Quit();
                default:
                    _output.WriteLine($"unknown command: {words[0]} ({Commands})");
                    return true;
            }
        }

        /// <summary>
        /// The user clicks the add-in's button; the module, if not loaded yet, and the button are created on
        /// its first click.
        /// </summary>
        private void Click()
        {
            if (_configuration.ButtonClassName == null)
            {
                _output.WriteLine("the add-in has no button");
                return;
            }
            if (_module == null && LoadModule() == null)
                return;
            if (_button == null)
                _button = (Button)CreateAddInObject(_configuration.ButtonClassName);
            if (_button == null)
                return;

            try
            {
                _button.OnClick();
            }
            catch (Exception ex)
            {
                PrintException(_configuration.ButtonClassName + ".OnClick", ex);
            }
        }

        /// <summary>
        /// Prints the extent of the active map view, or pans/zooms the view to the given extent.
        /// </summary>
        private void Extent(string[] words)
        {
            if (words.Length == 1)
            {
                _output.WriteLine(FormatExtent(MapView.Active.Extent));
                return;
            }

            double[] values = new double[4];
            if (words.Length != 5 || !TryParse(words, values))
            {
                _output.WriteLine("usage: extent XMIN YMIN XMAX YMAX");
                return;
            }
            MapView.Active.Extent = EnvelopeBuilder.CreateEnvelope(values[0], values[1], values[2], values[3]);
        }

        /// <summary>
        /// Prints the layers of the active map view's map with their source files.
        /// </summary>
        private void Layers()
        {
            Layer[] layers = MapView.Active.Map.GetLayers();
            if (layers.Length == 0)
                _output.WriteLine("no layers");
            foreach (Layer layer in layers)
                _output.WriteLine($"{layer.Name}\t{(layer.Source.IsFile ? layer.Source.LocalPath : layer.Source.ToString())}");
        }

        /// <summary>
        /// Closes ArcGIS Pro if the module can unload.
        /// </summary>
        /// <returns>true, if ArcGIS Pro closes.</returns>
        private bool Quit()
        {
            if (_module == null)
                return true;

            bool canUnload = true;
            try
            {
                canUnload = _module.CanUnload();
            }
            catch (Exception ex)
            {
                PrintException(_configuration.ModuleClassName + ".CanUnload", ex);
            }
            if (!canUnload)
                _output.WriteLine("CanUnload returned false: ArcGIS Pro stays open");
            return canUnload;
        }

        /// <summary>
        /// Creates an object of a class of the add-in, or prints why it could not be created.
        /// </summary>
        private object CreateAddInObject(string className)
        {
            try
            {
                return Activator.CreateInstance(_addInAssembly.GetType(className, true), true);
            }
            catch (TargetInvocationException ex)
            {
                PrintException("creating " + className, ex.InnerException);
            }
            catch (Exception ex)
            {
                PrintException("creating " + className, ex);
            }
            return null;
        }

        private void PrintException(string call, Exception ex)
        {
            _output.WriteLine($"{call} threw {ex}");
        }

        private static bool TryParse(string[] words, double[] values)
        {
            for (int i = 0; i < values.Length; i++)
                if (!double.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                    return false;
            return true;
        }

        private static string FormatExtent(Envelope extent)
        {
            return string.Join(" ", new[] { extent.XMin, extent.YMin, extent.XMax, extent.YMax }.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        #endregion Methods
    }
}
