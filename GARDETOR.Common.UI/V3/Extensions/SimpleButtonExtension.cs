/*
 * Gives a DevExpress SimpleButton a tooltip by replacing its SuperTip with a new one that holds
 * only the given text.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace GARDETOR.Common.UI.V3.Extensions
{
    public static class SimpleButtonExtension
    {
        public static void AddToolTip(this SimpleButton pSimpleButton, string pToolTip)
        {
            pSimpleButton.SuperTip = new SuperToolTip();
            pSimpleButton.SuperTip.Items.Add(pToolTip);
        }
    }
}
