using System;
using System.IO;
using System.Reflection;
using System.Xaml;

namespace GARDETOR.Common.UI.WPF
{
    /// <summary>
    /// Loads the XAML of a view onto the view, where the markup compiler would have compiled it to BAML and loaded it
    /// with Application.LoadComponent. The XAML is embedded in the view's assembly under the view's full type name
    /// followed by ".xaml".
    /// </summary>
    internal static class XamlComponentLoader
    {
        /// <summary>
        /// Loads the XAML of a view onto the given instance, e.g. its elements, bindings and attached behaviors.
        /// </summary>
        /// <param name="component">The view instance, the root object of the XAML.</param>
        /// <param name="componentType">The view's type, whose x:Class the XAML names.</param>
        public static void LoadComponent(Object component, Type componentType)
        {
            Assembly assembly = componentType.Assembly;
            String resourceName = componentType.FullName + ".xaml";
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException(String.Format("The XAML resource '{0}' is not embedded in '{1}'.", resourceName, assembly.GetName().Name));
                }

                // The WPF schema context knows the WPF types and markup extensions; clr-namespace without an assembly
                // means this assembly.
                XamlSchemaContext schemaContext = System.Windows.Markup.XamlReader.GetWpfSchemaContext();
                XamlXmlReaderSettings readerSettings = new XamlXmlReaderSettings { LocalAssembly = assembly };
                XamlObjectWriterSettings writerSettings = new XamlObjectWriterSettings { RootObjectInstance = component };
                using (XamlXmlReader reader = new XamlXmlReader(stream, schemaContext, readerSettings))
                using (XamlObjectWriter writer = new XamlObjectWriter(schemaContext, writerSettings))
                {
                    XamlServices.Transform(reader, writer);
                }
            }
        }
    }
}
