/*
 * Adds two helpers to a DevExpress bar button: one attaches a plain-text tooltip, the other builds
 * a drop-down submenu one item at a time. AddSousMenu creates a PopupMenu on the parent's
 * DropDownControl on the first call and reuses it on later calls. Successive calls therefore
 * append items in call order, and each call returns the new item so the caller can set it up
 * further.
 */
using DevExpress.Utils;
using System.Drawing;
using System.Windows.Forms;

namespace GARDETOR.Common.UI.V3.Extensions
{
    public static class BarButtonItemExtension
    {
        /// <summary>
        /// Replaces any existing SuperTip with a new one that holds only pToolTip, so calling it
        /// twice keeps just the last text.
        /// </summary>
        public static void AddToolTip(this DevExpress.XtraBars.BarButtonItem barButonItem, string pToolTip)
        {
            barButonItem.SuperTip = new SuperToolTip();
            barButonItem.SuperTip.Items.Add(pToolTip);
        }

        public static DevExpress.XtraBars.BarButtonItem AddSousMenu(this DevExpress.XtraBars.BarButtonItem barButonItem,
            string libelle,
            DevExpress.XtraBars.Ribbon.RibbonItemStyles ribbonItemStyles,
            DevExpress.XtraBars.ItemClickEventHandler clickEvent,
            object image = null,
            Keys? pShortcut = null
        )
        {
            DevExpress.XtraBars.PopupMenu lPopupMenu = null;

            // The first call creates and attaches the menu. Later calls take the one already
            // attached, so all sub-items share one menu.
            if (barButonItem.DropDownControl == null)
            {
                lPopupMenu = new DevExpress.XtraBars.PopupMenu();
                barButonItem.DropDownControl = lPopupMenu;
            }
            else
            {
                lPopupMenu = barButonItem.DropDownControl as DevExpress.XtraBars.PopupMenu;
            }

            var lItem = new DevExpress.XtraBars.BarButtonItem()
            {
                RibbonStyle = ribbonItemStyles,
                Caption = libelle,                
            };

            // A bitmap goes to Image and an SvgImage goes to SvgImage. The caption-plus-glyph
            // paint style is set only when some image is passed, so items without an image show
            // only their caption.
            if(image != null)
            {
                if(image is Image)
                {
                    lItem.ImageOptions.Image = image as Image;
                }
                else if(image is DevExpress.Utils.Svg.SvgImage)
                {
                    lItem.ImageOptions.SvgImage = image as DevExpress.Utils.Svg.SvgImage;
                }
                lItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            }            

            if (pShortcut.HasValue)
            {
                lItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(pShortcut.Value);
            }

            // A null handler still adds the item, but clicking it does nothing.
            if (clickEvent != null)
            {
                lItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(clickEvent);
            }

            // The item shows in the drop-down only once its link is added. It is still returned so
            // the caller can change it later, for example to toggle Enabled.
            lPopupMenu.ItemLinks.Add(lItem);

            return lItem;
        }
    }
}
