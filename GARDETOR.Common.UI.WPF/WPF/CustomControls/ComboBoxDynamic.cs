/*
 * A ComboBox with its own default style whose drop-down popup is positioned by a custom callback
 * instead of the standard placement. Once the template is applied, the template's PART_Popup is
 * switched to custom placement and given placePopup, which offers two fixed candidate positions.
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
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBoxDynamic), new FrameworkPropertyMetadata(typeof(ComboBoxDynamic)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Don't forget - this is a custom control per se, and by changing these properties we are
            // overriding the OutofBox Control behavior
            Popup PART_Popup = (Popup)(this.Template.FindName("PART_Popup", this));
            PART_Popup.Placement = PlacementMode.Custom;
            PART_Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(placePopup);
        }

        public CustomPopupPlacement[] placePopup(Size popupSize, Size targetSize, Point offset)
        {
            // WPF tries the candidates in order and falls back to the second if the first does not
            // fit on screen. Both offsets ignore popupSize and targetSize.
            CustomPopupPlacement placement1 = new CustomPopupPlacement(new Point(-50, 100), PopupPrimaryAxis.Vertical);
            CustomPopupPlacement placement2 = new CustomPopupPlacement(new Point(10, 20), PopupPrimaryAxis.Horizontal);

            return new CustomPopupPlacement[] { placement1, placement2 };
        }
    }
}
