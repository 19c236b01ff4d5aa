/*
 * A combo box whose drop-down is placed by a fixed custom placement callback: once the template is
 * applied, its PART_Popup is switched to custom placement and given placePopup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    public class ComboBoxDynamic : ComboBox
    {
        static ComboBoxDynamic()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBoxDynamic), new FrameworkPropertyMetadata(typeof(ComboBoxDynamic)));
            // The solution to this problem is overriding DefaultStyleKey dependency property
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must define a Popup named PART_Popup; if that part is missing, popup is
            // null and the next line throws.
            Popup popup = (Popup)Template.FindName("PART_Popup", this);
            popup.Placement = PlacementMode.Custom;
            popup.CustomPopupPlacementCallback = placePopup;
        }

        /// <summary>
        /// Ignores the sizes and offset it receives and returns two fixed offsets relative to the
        /// target's top-left corner; WPF tries them in order, the vertical one first.
        /// </summary>
        public CustomPopupPlacement[] placePopup(Size popupSize,
        Size targetSize, Point offset)
        {

            CustomPopupPlacement placement1 =
            new CustomPopupPlacement(new Point(-50, 100), PopupPrimaryAxis.Vertical);
            CustomPopupPlacement placement2 =
            new CustomPopupPlacement(new Point(10, 20), PopupPrimaryAxis.Horizontal);

            // Place the popup. 
            return new CustomPopupPlacement[] { placement1, placement2 };
        }
    }
}
