/*
 * Janus filter editor whose only addition is loading its built-in texts from this type's embedded
 * resources on construction.
 */
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.FilterEditor;

namespace GARDETOR.Common.UI.Controls
{
    public class GIFilterEditor : FilterEditor
    {
        private IContainer components;

        public GIFilterEditor() : base()
        {
			InitializeComponent();
        }

        #region code généré par le concepteur de composant
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)

                    components.Dispose();

            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the BuiltInTextsData string from the resources tied to GIFilterEditor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GIFilterEditor));
			this.SuspendLayout();
			// 
			// GIFilterEditor
			// 
			this.BuiltInTextsData = resources.GetString("BuiltInTextsData");
			this.ResumeLayout(false);

		}
        #endregion
    }
}
