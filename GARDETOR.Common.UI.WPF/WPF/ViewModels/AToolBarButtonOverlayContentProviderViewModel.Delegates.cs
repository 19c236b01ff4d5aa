/*
 * Callback signature reporting that an overlay content provider became active or inactive.
 */
namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public delegate void OverlayContentProviderActivationStateChangedDelegate(AToolBarButtonOverlayContentProviderViewModel sender, bool active);
}
