/*
 * Exposes one typed property to the view and adds a writeability flag. The flag combines the view
 * model's enabled state with the current user's setter access to the property. The property's
 * ValueChanged and AccessChanged events are turned into PropertyChanged notifications for Value
 * and IsWriteable.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Security;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class PropertyValueViewModel<T> : AViewModel
    {
        private IProperty<T> _property;
        private IPrintFormatInformation _printFormatInfo;
        /// <summary>
        /// Caches the access check; null means it must be computed again on the next read of
        /// IsWriteable.
        /// </summary>
        private Nullable<bool> _isWriteable = null;

        public PropertyValueViewModel(IBasicFrame basicFrame, IProperty<T> property, IPrintFormatInformation printFormatInfo)
            : base(basicFrame)
        {
            this._property = property;
            this._printFormatInfo = printFormatInfo;

            this._property.AccessChanged += _property_AccessChanged;
            this._property.ValueChanged += _property_ValueChanged;
        }

        private void _property_AccessChanged(ISecurityAccessControllable sender, ISecurityAccessSetClassMember accessSetClassMember)
        {
            // Access rules changed, so the cached answer is dropped and recomputed on the next
            // read.
            this._isWriteable = null;
            this.FirePropertyChanged(nameof(this.IsWriteable));
        }

        private void _property_ValueChanged(IProperty<T> property, T newValue, T oldValue)
        {
            this.FirePropertyChanged(nameof(Value));
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                base.IsEnabled = value;
                // IsWriteable depends on IsEnabled, so the view must read it again whenever
                // IsEnabled changes.
                FirePropertyChanged(nameof(this.IsWriteable));
            }
        }
        public bool IsWriteable
        {
            get
            {
                // A disabled view model is never writeable, and in that case the access check is
                // not run or cached.
                if (!this.IsEnabled)
                    return false;

                if(this._isWriteable == null)
                {
                    this._isWriteable = Global.Core.Security.SecurityAccessManagerClassMember.HasAccessToPropertySettersCurrentUser(this._property);                    
                }

                return this._isWriteable.Value;
            }
        }

        public T Value
        {
            get
            {
                return this._property.Value;
            }
            set
            {
                // Writes go straight to the property; the PropertyChanged for Value comes from the
                // property's ValueChanged event.
                this._property.Value = value;
            }
        }
    }
}
