/*
 * Base view that holds an untyped Entity. It re-runs BindUI after every base refresh, so a
 * subclass that overrides BindUI repaints its controls from the entity. The other overrides only
 * defer to BaseView.
 */
using Janus.Windows.UI.Dock;
using System.Windows.Forms;

namespace GARDETOR.Common.UI.Views
{
    public partial class EditView : BaseView
    {
        protected object mEntity;

        public EditView()
        {
            InitializeComponent();
        }

        public object Entity
        {
            get { return this.mEntity; }
            set { this.mEntity = value; }
        }

        protected virtual void BindUI()
        {
        }

        protected virtual void BindBO()
        {
        }

        protected override void LoadView()
        {
            base.LoadView();
        }

        public override void Refresh()
        {
            base.Refresh();
            // BindUI runs after base.Refresh, so controls are filled once the base refresh has
            // finished.
            BindUI();
        }

        protected override void CommandActivated(string commandKey)
        {
            base.CommandActivated(commandKey);
        }
    }
}
