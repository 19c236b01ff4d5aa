using GARDETOR.Common.UI.Controls;
using System.Collections.Generic;
using System.Windows.Forms;
using VirtualDiscount.DesktopInterface.Utils;

namespace GARDETOR.Common.UI
{
    // The anomaly-list boxes of GIBox: they show Controls/ListeAnomalies (a DevExpress XtraForm over the host type Anomaly)
    // and are built together with it (README, files left out).
    public partial class GIBox
    {
        /// <summary>
        /// Boite de dialogue liste des anomalies, avec les boutons "Continuer" et "Annuler"
        /// </summary>
        /// <param name="anomalies">Les anomalies à afficher</param>
        /// <param name="continueThreshLevel">Criticité minimum d'une anomalie pour laquelle la confirmation de l'utilisateur est requise afin de continuer. Si null, seules les erreurs bloquent la continuation.</param>
        /// <param name="bTri">Trie les anomalies par criticité (délicat pour analyse logique)</param>
        public static DialogResult Anomalies_ContinuerCancel(IEnumerable<Anomaly> anomalies, Anomaly.eCriticity? continueThreshLevel, bool bTri = true)
        {
            // The form is disposed on return. Only its DialogResult is kept.
            using (var form = new ListeAnomalies(anomalies, continueThreshLevel, bTri))
            {
                return form.ShowDialog();
            }
        }


        /// <summary>
        /// Boite de dialogue liste des anomalies, avec un seul bouton "Ok"
        /// </summary>
        /// <param name="anomalies">Les anomalies à afficher</param>
        /// <param name="bTri">Trie les anomalies par criticité (délicat pour analyse logique)</param>
        public static DialogResult Anomalies_Ok(IEnumerable<Anomaly> anomalies, bool bTri = true)
        {
            // A null threshold and a hidden Cancel button, so the result comes from OK or from
            // closing the window.
            using (var form = new ListeAnomalies(anomalies, null, bTri) { ButtonOKText = "OK", DisplayButtonCancel = false })
            {
                return form.ShowDialog();
            }
        }
    }
}
