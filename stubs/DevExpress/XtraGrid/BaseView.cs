// Stand-in for DevExpress.XtraGrid.Views.Base (the base of the grid's views): a view belongs to a grid control, has a name,
// names its kind (ViewName, matching its registrator), and saves its layout to a stream as XML and restores it from one.
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways }

    public enum ScrollVisibility { Auto, Always, Never }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>Arguments of CustomUnboundColumnData: the column and row; the handler gives Value (a cell read) or takes it (a cell edited).</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, object row, object value)
        {
            Column = column;
            Row = row;
            Value = value;
        }

        public GridColumn Column { get; private set; }
        public object Row { get; private set; }
        public object Value { get; set; }
    }

    /// <summary>A view of a grid control.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private BaseViewInfo _viewInfo;
        private int _initCount;

        public string Name { get; set; }

        /// <summary>The grid control the view belongs to.</summary>
        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                if (_gridControl != value)
                {
                    _gridControl = value;
                    _viewInfo = null;
                    OnGridControlChanged();
                }
            }
        }

        /// <summary>The name of the view's kind; a registrator of the same name creates such views.</summary>
        protected internal virtual string ViewName { get { return "BaseView"; } }

        /// <summary>Where the parts of the view are: made by the grid's registrator of ViewName.</summary>
        internal BaseViewInfo ViewInfo
        {
            get
            {
                if (_viewInfo == null)
                {
                    BaseInfoRegistrator registrator = _gridControl?.GetRegistrator(ViewName);
                    _viewInfo = registrator?.CreateViewInfo(this) ?? CreateDefaultViewInfo();
                }
                return _viewInfo;
            }
        }

        internal bool IsInitializing { get { return _initCount > 0 || (_gridControl?.IsInitializing ?? false); } }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
            {
                OnGridControlChanged();
            }
        }

        /// <summary>Writes the view's layout (XML) to the stream from its position; the stream stays open.</summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            XElement root = new XElement("Layout", new XAttribute("View", Name ?? string.Empty), new XAttribute("Kind", ViewName));
            SaveLayoutCore(root);
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { CloseOutput = false, Encoding = new UTF8Encoding(false), Indent = true }))
            {
                root.WriteTo(writer);
            }
        }

        /// <summary>Reads a layout written by SaveLayoutToStream from the stream's position and applies it; the stream stays open.</summary>
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            XElement root;
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false }))
            {
                root = XElement.Load(reader);
            }
            RestoreLayoutCore(root);
        }

        internal virtual void SaveLayoutCore(XElement root)
        {
        }

        internal virtual void RestoreLayoutCore(XElement root)
        {
        }

        internal abstract BaseViewInfo CreateDefaultViewInfo();

        /// <summary>The view joined or left a grid control (or finished its initialization).</summary>
        internal virtual void OnGridControlChanged()
        {
        }
    }
}
