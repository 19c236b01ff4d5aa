/*
 * Gives a Panel a fading Popup whose content is the PopUpViewModel of the DataContext, when that
 * DataContext is an IPopUpViewModelProviderViewModel. The open state is kept in step both ways. A
 * change of the provider's PopUpIsVisible value sets IsOpen on the UI thread, and the popup
 * content becoming hidden writes false back to PopUpIsVisible. Each DataContext change unhooks the
 * previous provider and hooks the new one, and detaching unhooks everything and removes the popup
 * from the panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.Behavior
{
    public class PopUpBehavior : Behavior<Panel>
    {
        private Popup _popUp;
        private IPopUpViewModelProviderViewModel _currentPopUpViewModelProvider;

        protected override void OnAttached()
        {
            _popUp = new Popup();
            _popUp.AllowsTransparency = true;
            _popUp.PlacementTarget = AssociatedObject;
            _popUp.PopupAnimation = PopupAnimation.Fade;
            // With StaysOpen false, the popup closes itself on a click outside it;
            // Child_IsVisibleChanged then reports the closing back to the provider.
            _popUp.StaysOpen = false;

            AssociatedObject.DataContextChanged += AssociatedObject_DataContextChanged;
            AssociatedObject_DataContextChanged(AssociatedObject, new DependencyPropertyChangedEventArgs());

            AssociatedObject.Children.Add(_popUp);

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.DataContextChanged -= AssociatedObject_DataContextChanged;

            if (_popUp.Child != null)
                _popUp.Child.IsVisibleChanged -= Child_IsVisibleChanged;

            AssociatedObject.Children.Remove(_popUp);

            if (_currentPopUpViewModelProvider != null)
                _currentPopUpViewModelProvider.PopUpIsVisible.ValueChanged -= PopUpIsVisible_ValueChanged;

            _currentPopUpViewModelProvider = null;

            _popUp = null;

            base.OnDetaching();
        }

        private void AssociatedObject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IPopUpViewModelProviderViewModel viewModelProvider = AssociatedObject.DataContext as IPopUpViewModelProviderViewModel;

            // Only a provider with a view model is ever hooked below, so this undoes exactly those
            // hooks and closes the popup first.
            if (_currentPopUpViewModelProvider != null && _currentPopUpViewModelProvider.PopUpViewModel != null)
            {
                _popUp.Child.IsVisibleChanged -= Child_IsVisibleChanged;

                _popUp.IsOpen = false;

                _popUp.Child = null;

                _currentPopUpViewModelProvider.PopUpIsVisible.ValueChanged -= PopUpIsVisible_ValueChanged;
                _currentPopUpViewModelProvider = null;
            }

            if (viewModelProvider != null && viewModelProvider.PopUpViewModel != null)
            {
                // A ContentControl wraps the view model so that WPF content templating decides how
                // it is drawn.
                ContentControl control = new ContentControl();
                control.Content = viewModelProvider.PopUpViewModel;

                _popUp.Child = control;
                _popUp.Child.IsVisibleChanged += Child_IsVisibleChanged;

                viewModelProvider.PopUpIsVisible.ValueChanged += PopUpIsVisible_ValueChanged;

                _currentPopUpViewModelProvider = viewModelProvider;
            }
        }

        private void Child_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only hiding is mirrored back; the provider's value is never set to true from here.
            if ((bool)e.NewValue == false)
                _currentPopUpViewModelProvider.PopUpIsVisible.Value = false;
        }

        private void PopUpIsVisible_ValueChanged(IProperty<bool> property, bool newValue, bool oldValue)
        {
            SetIsOpen(newValue);
        }

        private delegate void SetPopUpIsOpenDelegate(bool isOpen);

        private void SetIsOpen(bool isOpen)
        {
            // Called off the dispatcher thread, Invoke runs this method again on that thread and
            // waits, because IsOpen may only be set there.
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetPopUpIsOpenDelegate(SetIsOpen), isOpen);
                return;
            }

            _popUp.IsOpen = isOpen;
        }
    }
}
