/*
 * Wraps the Janus Schedule control so that any exception thrown by its painting, mouse-move
 * handling or disposal is caught and discarded instead of propagating. It also nests an enum
 * numbering occurrences from 1 to 5.
 */
using System;
using System.ComponentModel;

namespace GARDETOR.Common.UI.Controls
{
    public class GISchedule : Janus.Windows.Schedule.Schedule
    {
        private System.ComponentModel.IContainer components;

        public GISchedule() : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Registers the control with the given container before designer setup, so the container
        /// disposes it along with its other components; container must not be null.
        /// </summary>
        public GISchedule(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch(System.Exception)
            {
            }
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposal errors from the base control are absorbed as well, so a failure there does
            // not propagate out of Dispose.
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (System.Exception)
            {
            }
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        #endregion

        /// <summary>
        /// Explicit values start at 1, so default(OccurrenceInMonth), which is 0, matches none of
        /// the members.
        /// </summary>
        public enum OccurrenceInMonth
        {
            Premier = 1,
            Deuxieme = 2,
            Troisieme = 3,
            Quatrieme = 4,
            Dernier = 5
        }
    }
}
