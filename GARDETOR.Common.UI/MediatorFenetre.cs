/*
 * Static mediator that opens screens by id. A main frame registers itself, and each screen
 * registers a factory under an eFenetre; Show builds the control from that factory and hands it to
 * the main frame. The methods that call the main frame throw NullReferenceException unless
 * Register(IMainFrame) ran first, and IsMainframeRegistered lets callers check. The class offers
 * no way to remove a registration.
 */
using GARDETOR.Common.UI.V3;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARDETOR.Common.UI
{
    public static class MediatorFenetre
    {
        private static IMainFrame Mainframe;

        private static Dictionary<eFenetre, Func<ContainerControl>> LstControl = new Dictionary<eFenetre, Func<ContainerControl>>();

        public static bool IsMainframeRegistered
        {
            get { return Mainframe != null; }
        }
        
        /// <summary>
        /// A later call replaces the previous main frame; passing null unregisters it.
        /// </summary>
        public static void Register(IMainFrame mainframe)
        {
            Mainframe = mainframe;
        }

        

        public static void Register(eFenetre childId, Func<ContainerControl> form)
        {
            // The first factory registered for an id wins; later registrations for the same id are
            // silently ignored.
            if (!LstControl.ContainsKey(childId))
                LstControl.Add(childId, form);
        }

        private static ContainerControl GetFenetre(eFenetre childId)
        {
            Func<ContainerControl> value = null;

            // The factory runs on every lookup, so each Show gets whatever the factory returns at
            // that moment; null comes back for an unregistered id.
            if (LstControl.TryGetValue(childId, out value))
                return value();

            return null;
        }

        /// <summary>
        /// Wraps its arguments in an ObjFenetre; IsMultipleFenetre is left false on this path.
        /// </summary>
        public static void Show(eFenetre Id, eModuleGarvarex? pModuleGarvarex, KeyValuePair<eFenetre, string> chilId, object data = null, string Desc = "")
        {
            Show(new ObjFenetre()
            {
                Fenetre = Id,
                ChildId = chilId,
                Module = pModuleGarvarex,
                Data = data,
                Description = Desc
            });
        }

        public static void CloseCurrentDialogAndSwitchDialog(eFenetre pFenetre)
        {
            Mainframe.CloseCurrentDialogAndSwitchDialog(pFenetre);
        }

        public static void CloseCurrentDialogAndSwitchPreviousDialog()
        {
            Mainframe.CloseCurrentDialogAndSwitchPreviousDialog();
        }

        /// <summary>
        /// Forwards the ids to the main frame, which decides how they are refreshed.
        /// </summary>
        public static void ForceRefreshWhenActivated(IEnumerable<eFenetre> pFenetres)
        {
            Mainframe.ForceRefreshWhenActivated(pFenetres);
        }

        

        /// <summary>
        /// An BravavelUserControl opens as a dialog when Module is null, otherwise in that module. An
        /// MdiForm opens as a legacy form on the same rule. Any other type, or an unregistered id,
        /// shows nothing.
        /// </summary>
        public static void Show(ObjFenetre pObjFenetre)
        {
            ContainerControl _ctrl = GetFenetre(pObjFenetre.Fenetre);

            if (_ctrl is BravavelUserControl _frm && pObjFenetre.Module == null)
            {
                Mainframe.ShowDialogMdiForm((BravavelUserControl)_ctrl, pObjFenetre.Description, pObjFenetre.Data);
            }
            else if (_ctrl is BravavelUserControl)
            {
                // Module cannot be null here, since the null case took the first branch, so the
                // cast can't fail.
                Mainframe.ShowMdiForm((BravavelUserControl)_ctrl, (eModuleGarvarex)pObjFenetre.Module, pObjFenetre.ChildId, pObjFenetre.Description, pObjFenetre.Data, pObjFenetre.IsMultipleFenetre);
            }
            else if (_ctrl is MdiForm _frmLegacy)
            {
                if (pObjFenetre.Module != null)
                {
                    Mainframe.ShowLegacyForm(_frmLegacy, (eModuleGarvarex)pObjFenetre.Module, pObjFenetre.ChildId, pObjFenetre.Data, pObjFenetre.Description);
                }
                else
                {
                    Mainframe.ShowDialogLegacyForm(_frmLegacy, pObjFenetre.Description, pObjFenetre.ChildId, pObjFenetre.Data);
                }
            }
        }


        public static void AfficherAlerteErreur(Exception pEx)
        {
            Mainframe.AfficherAlerteErreur(pEx);
        }

        /// <summary>
        /// Only eModuleTelvetix maps to Telvetix. Every other screen maps to Bravavel.
        /// </summary>
        public static eModuleGarvarex GetModuleGarvarex(eFenetre pFenetre)
        {
            if (pFenetre == eFenetre.eModuleTelvetix)
            {
                return eModuleGarvarex.Telvetix;
            }
            return eModuleGarvarex.Bravavel;
        }
    }
}
