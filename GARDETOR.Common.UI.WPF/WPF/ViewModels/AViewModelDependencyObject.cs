/*
 * DependencyObject that also implements INotifyPropertyChanged, so subclasses can combine
 * dependency properties with plain properties that notify by name.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AViewModelDependencyObject : DependencyObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Raises PropertyChanged for the given name with this object as sender; nothing happens
        /// when there are no subscribers.
        /// </summary>
        protected void FirePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
