/*
 * Base for view models that list name-value properties. CreateAndHookPropertyViewModel builds each
 * PropertyViewModel and wires its name and value clicks to handlers. Those handlers copy the
 * clicked text to the clipboard, and subclasses can override either one.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class APropertyViewModelCollectionViewModel : AViewModel
    {
        #region Constructors

        public APropertyViewModelCollectionViewModel(IBasicFrame basicFrame)
            : base(basicFrame)
        {
        }

        #endregion

        #region Methods

        protected PropertyViewModel CreateAndHookPropertyViewModel(IPrintFormatInformation formatInfo, string name, object valueObject)
        {
            PropertyViewModel propertyViewModel = new PropertyViewModel(BasicFrame, formatInfo, name, valueObject);
            propertyViewModel.OnPropertyViewModelClickedName += new PropertyViewModelClickedName(pvm_OnPropertyViewModelClickedName);
            propertyViewModel.OnPropertyViewModelClickedValue += new PropertyViewModelClickedValue(pvm_OnPropertyViewModelClickedValue);
            return propertyViewModel;
        }

        protected virtual void pvm_OnPropertyViewModelClickedName(PropertyViewModel pvm)
        {
            // The clipboard is cleared, set and then flushed. The flush keeps the text on the
            // system clipboard after this application exits.
            System.Windows.Clipboard.Clear();
            System.Windows.Clipboard.SetText(pvm.Name);
            System.Windows.Clipboard.Flush();
        }

        protected virtual void pvm_OnPropertyViewModelClickedValue(PropertyViewModel pvm)
        {
            System.Windows.Clipboard.Clear();
            // Copies the formatted DisplayValue, not the raw value object.
            System.Windows.Clipboard.SetText(pvm.DisplayValue);
            System.Windows.Clipboard.Flush();
        }

        #endregion
    }

}
