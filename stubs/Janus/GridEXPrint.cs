// Stand-in for Janus.Windows.GridEX.GridEXPrintDocument and Janus.Windows.GridEX.Export.GridEXExporter: the print
// document and the Excel exporter of a GridEX, components that a form's designer creates and names.
using System.ComponentModel;
using System.Drawing.Printing;

namespace Janus.Windows.GridEX
{
    /// <summary>The print document of a grid (DocumentName is the name the print queue shows).</summary>
    public class GridEXPrintDocument : PrintDocument
    {
    }
}

namespace Janus.Windows.GridEX.Export
{
    /// <summary>Exports a grid to an Excel sheet named SheetName.</summary>
    public class GridEXExporter : Component
    {
        public GridEXExporter() { }

        public GridEXExporter(IContainer container) : this() { container.Add(this); }

        public string SheetName { get; set; }
    }
}
