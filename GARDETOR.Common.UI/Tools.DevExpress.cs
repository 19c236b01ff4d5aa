using System.Windows.Forms;

namespace GARDETOR.Common.UI
{
    // The helper of Tools that shows its hint with DevExpress' ToolTipController: built together with the DevExpress
    // stand-ins (README, files left out).
    public static partial class Tools
    {
        /// <summary>
        /// A disabled control raises no mouse events of its own, so hovering is detected on the
        /// parent, which needs a non-null Parent at call time.
        /// </summary>
        public static void DesactiverAvecTooltip(this Control control, string texteTooltip, string titreTooltip = null)
        {
            control.Enabled = false;

            // On applique mousemove sur le parent pour détecter quand l'utilisateur passe la souris sur le control
            if (control.Parent != null)
            {
                var evenement = new MouseEventHandler((sender, e) =>
                {
                    // The hint is shown only while the pointer is over this control; moving
                    // anywhere else on the parent hides it.
                    if (control.Equals((sender as Control)?.GetChildAtPoint(e.Location)))
                        DevExpress.Utils.ToolTipController.DefaultController.ShowHint(texteTooltip, titreTooltip, control, DevExpress.Utils.ToolTipLocation.RightBottom);
                    else
                        DevExpress.Utils.ToolTipController.DefaultController.HideHint();
                });

                control.Parent.MouseMove -= evenement;
                control.Parent.MouseMove += evenement;
            }
        }
    }
}
