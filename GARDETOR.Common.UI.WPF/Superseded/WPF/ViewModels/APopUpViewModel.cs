/*
 * Holds the buttons of a pop-up and closes the pop-ups of the other buttons whenever one button's
 * pop-up opens. It hooks each button's PropertyChanged as the Buttons collection changes, and it
 * tracks the hooked buttons in _hookedToEvent, which the Reset case depends on.
 */
namespace GARDETOR.Common.UI.WPF.ViewModels
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using GARDETOR.Common.Core;


	public class APopUpViewModel : AViewModel
	{
		/// <summary>
		/// A Reset, as raised by Buttons.Clear(), carries no OldItems, so this set is the record of
		/// which buttons still have to be unhooked; it is also the lock for the collection handler.
		/// </summary>
		private HashSet<AButtonViewModel> _hookedToEvent = new HashSet<AButtonViewModel>();
		private ObservableCollection<AButtonViewModel> _buttons = new ObservableCollection<AButtonViewModel>();


		public APopUpViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
            HideIfDisabled = false;
            IsEnabled = true;
            // Subscribed in the constructor, before any button can be added, so that every added
            // button gets hooked.
            _buttons.CollectionChanged += _buttons_CollectionChanged;
		}

        private void Buttons_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("PopUpVisible"))
            {
                AButtonViewModel button = sender as AButtonViewModel;
                // Closing the other buttons re-enters this handler for each of them, but their
                // PopUpVisible is then false, so the closing does not cascade.
                if (button.PopUpVisible)
                {
                    foreach (AButtonViewModel buttonViewModel in Buttons)
                    {
                        if (!button.Equals(buttonViewModel))
                        {
                            buttonViewModel.PopUpVisible = false;
                        }
                    }
                }
            }
        }

        private void _buttons_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            lock (_hookedToEvent)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (AButtonViewModel newItem in e.NewItems)
                        {
                            newItem.PropertyChanged += Buttons_PropertyChanged;
                            _hookedToEvent.Add(newItem);
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        foreach (AButtonViewModel oldItem in e.OldItems)
                        {
                            oldItem.PropertyChanged -= Buttons_PropertyChanged;
                            _hookedToEvent.Remove(oldItem);
                        }
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        foreach (AButtonViewModel oldItem in e.OldItems)
                        {
                            oldItem.PropertyChanged -= Buttons_PropertyChanged;
                            _hookedToEvent.Remove(oldItem);
                        }
                        foreach (AButtonViewModel newItem in e.NewItems)
                        {
                            newItem.PropertyChanged += Buttons_PropertyChanged;
                            _hookedToEvent.Add(newItem);
                        }
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        foreach (AButtonViewModel button in _hookedToEvent)
                        {
                            button.PropertyChanged -= Buttons_PropertyChanged;
                        }
                        _hookedToEvent.Clear();
                        break;
                    // A Move keeps the same items in the collection, so the subscriptions stay as
                    // they are.
                    default:
                        break;
                }
			}
        }

        public ObservableCollection<AButtonViewModel> Buttons
        {
            get { return _buttons; }
        }
    }
}
