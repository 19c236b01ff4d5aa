/*
 * Base for view models that show name/value pairs as PropertyViewModel items.
 * CreateAndHookPropertyViewModel builds each item with this model's frame and subscribes both
 * click handlers. By default those handlers copy the clicked name or value to the system
 * clipboard, and subclasses can override them.
 */
using System.Windows;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class APropertyViewModelCollectionViewModel : AViewModel
    {
        public APropertyViewModelCollectionViewModel(IBasicFrame basicFrame) : base(basicFrame) { }
        protected PropertyViewModel CreateAndHookPropertyViewModel(string name, object valueObject)
        {
            PropertyViewModel pvm = new PropertyViewModel(this.BasicFrame, name, valueObject);
            pvm.OnPropertyViewModelClickedName += new PropertyViewModelClickedName(pvm_OnPropertyViewModelClickedName);
            pvm.OnPropertyViewModelClickedValue += new PropertyViewModelClickedValue(pvm_OnPropertyViewModelClickedValue);
            return pvm;
        }
        protected virtual void pvm_OnPropertyViewModelClickedName(PropertyViewModel pvm)
        {
            // Flush keeps the copied text available on the clipboard after this application exits.
            Clipboard.Clear();
            Clipboard.SetText(pvm.Name);
            Clipboard.Flush();
        }
        protected virtual void pvm_OnPropertyViewModelClickedValue(PropertyViewModel pvm)
        {
            Clipboard.Clear();
            Clipboard.SetText(pvm.Value);
            Clipboard.Flush();
        }
    }
}
