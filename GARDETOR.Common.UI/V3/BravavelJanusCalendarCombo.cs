/*
 * Janus calendar combo whose mouse-wheel handling takes focus first and then runs the base
 * handling.
 */
using Janus.Windows.CalendarCombo;

namespace GARDETOR.Common.UI.V3
{
    public class BravavelJanusCalendarCombo : CalendarCombo
    {
        private System.ComponentModel.IContainer components;
        public BravavelJanusCalendarCombo() : base()
        {
            InitializeComponent();
        }

        public BravavelJanusCalendarCombo(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
			// Any exception from Focus or the base wheel handling is swallowed, so a failing wheel
			// event is simply dropped instead of reaching the caller.
			try
			{
				base.Focus();
				base.OnMouseWheel(e);
			}
			catch
			{
				// ignored
			}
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
