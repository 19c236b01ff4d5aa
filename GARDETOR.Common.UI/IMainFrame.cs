using GARDETOR.Common.UI.V3;
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// The host application's main window, registered with MediatorFenetre.Register: it opens the screens
    /// (BravavelUserControls inside a module or as dialogs, legacy MdiForms likewise), switches dialogs and shows
    /// error alerts.
    /// </summary>
    public interface IMainFrame
    {
        /// <summary>
        /// Opens the screen in the module, under the child id, with its description and data.
        /// </summary>
        void ShowMdiForm(BravavelUserControl form, eModuleGarvarex module, KeyValuePair<eFenetre, string> childId, string description, object data, bool isMultipleFenetre);

        /// <summary>
        /// Opens the screen as a dialog.
        /// </summary>
        void ShowDialogMdiForm(BravavelUserControl form, string description, object data);

        /// <summary>
        /// Opens the legacy form in the module, under the child id.
        /// </summary>
        void ShowLegacyForm(MdiForm form, eModuleGarvarex module, KeyValuePair<eFenetre, string> childId, object data, string description);

        /// <summary>
        /// Opens the legacy form as a dialog.
        /// </summary>
        void ShowDialogLegacyForm(MdiForm form, string description, KeyValuePair<eFenetre, string> childId, object data);

        /// <summary>
        /// Closes the current dialog and shows the screen given.
        /// </summary>
        void CloseCurrentDialogAndSwitchDialog(eFenetre fenetre);

        /// <summary>
        /// Closes the current dialog and shows the previous one.
        /// </summary>
        void CloseCurrentDialogAndSwitchPreviousDialog();

        /// <summary>
        /// Marks the screens to be refreshed the next time they are activated.
        /// </summary>
        void ForceRefreshWhenActivated(IEnumerable<eFenetre> fenetres);

        /// <summary>
        /// Shows an error alert for the exception.
        /// </summary>
        void AfficherAlerteErreur(Exception ex);
    }
}
