/*
 * DependencyObject base for view models that also implement INotifyPropertyChanged. Unlike
 * AViewModel, it has no frame, and exceptions thrown by handlers reach the caller of
 * FirePropertyChanged.
 */
using System.ComponentModel;
using GARDETOR.Common.Core;
using GARDETOR.Global.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AViewModelDependencyObject : System.Windows.DependencyObject,
                                                  System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler
                                                PropertyChanged;
        protected void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this,
                  new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
