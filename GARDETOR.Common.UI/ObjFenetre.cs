/*
 * Parameters for MediatorFenetre.Show; a null Module makes the screen open as a dialog instead of
 * inside a module.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.UI
{
    public class ObjFenetre
    {
        public eFenetre Fenetre { get; set; }
        public eModuleGarvarex? Module { get; set; }
        public KeyValuePair<eFenetre, string> ChildId { get; set; }
        public object Data { get; set; }
        public string Description { get; set; }
        public bool IsMultipleFenetre { get; set; }
    }
}
