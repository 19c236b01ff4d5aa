// Part of the ArcGIS Pro stand-in host: reads an add-in's Config.daml, as ArcGIS Pro does, for the
// module (id, class and whether it loads at start) and the button class of its controls. A class name
// without a namespace is taken from the root's defaultNamespace.
using System.Linq;
using System.Xml.Linq;

namespace ArcGISPro
{
    /// <summary>
    /// What the host reads from an add-in's Config.daml.
    /// </summary>
    internal sealed class AddInConfiguration
    {
        #region Construction

        private AddInConfiguration(string moduleId, string moduleClassName, bool autoLoad, string buttonClassName)
        {
            ModuleId = moduleId;
            ModuleClassName = moduleClassName;
            AutoLoad = autoLoad;
            ButtonClassName = buttonClassName;
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// The DAML id of the module.
        /// </summary>
        public string ModuleId { get; }

        /// <summary>
        /// The full name of the module's class.
        /// </summary>
        public string ModuleClassName { get; }

        /// <summary>
        /// true, if the module is created at start; else on the first use of one of its controls.
        /// </summary>
        public bool AutoLoad { get; }

        /// <summary>
        /// The full name of the button's class, or null if the add-in has no button.
        /// </summary>
        public string ButtonClassName { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reads the module and its button from a Config.daml file.
        /// </summary>
        public static AddInConfiguration Read(string damlPath)
        {
            XElement root = XDocument.Load(damlPath).Root;
            XNamespace ns = root.Name.Namespace;
            string defaultNamespace = (string)root.Attribute("defaultNamespace");

            XElement module = root.Element(ns + "modules").Element(ns + "insertModule");
            XElement button = module.Elements(ns + "controls").Elements(ns + "button").FirstOrDefault();

            return new AddInConfiguration((string)module.Attribute("id"),
                FullClassName(defaultNamespace, (string)module.Attribute("className")), (bool?)module.Attribute("autoLoad") ?? false,
                button == null ? null : FullClassName(defaultNamespace, (string)button.Attribute("className")));
        }

        private static string FullClassName(string defaultNamespace, string className)
        {
            return className.Contains(".") || string.IsNullOrEmpty(defaultNamespace) ? className : defaultNamespace + "." + className;
        }

        #endregion Methods
    }
}
