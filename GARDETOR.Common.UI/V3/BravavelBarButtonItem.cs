/*
 * Wraps the DevExpress bar button so callers can attach a plain-text tooltip in one call. The
 * container-based constructors create a components container for Dispose to release. The
 * BarManager constructors pass straight to the base and leave it null, which Dispose skips.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace GARDETOR.Common.UI.V3
{
    public class BravavelBarButtonItem : DevExpress.XtraBars.BarButtonItem
    {
        private System.ComponentModel.IContainer components;
        public BravavelBarButtonItem()
        {
            InitializeComponent();
        }

        public BravavelBarButtonItem(System.ComponentModel.IContainer container) 
        { 
            container.Add( this ); 
            InitializeComponent();
        }
        
        public BravavelBarButtonItem(DevExpress.XtraBars.BarManager manager, string caption)
            : base(manager, caption)
        {
        }

        public BravavelBarButtonItem(DevExpress.XtraBars.BarManager manager, string caption, int imageIndex)
            : base(manager, caption, imageIndex)
        {
        }

        public BravavelBarButtonItem(DevExpress.XtraBars.BarManager manager, string caption, int imageIndex, DevExpress.XtraBars.BarShortcut shortcut)
            : base(manager, caption, imageIndex, shortcut)
        {
        }

        /// <summary>
        /// Replaces any existing SuperTip with a new one holding a single item built from the given
        /// text, so repeated calls do not accumulate items.
        /// </summary>
        public void AddToolTip(string pToolTip)
        {
            this.SuperTip = new SuperToolTip();
            this.SuperTip.Items.Add(pToolTip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
