/*
 * Base view model that provides INotifyPropertyChanged plus enabled, visibility and tooltip state.
 * Visibility keeps two stored values. _isVisibleOverrideValue holds what callers set through
 * IsVisible, while _isVisible also follows IsEnabled; the getter returns _isVisible only while
 * HideIfDisabled is on. All notifications go through FirePropertyChanged, which passes handler
 * exceptions to the frame's exception handler.
 */
using System;
using System.ComponentModel;

using GARDETOR.Common.Core;
using static GARDETOR.Global.Core;



namespace GARDETOR.Common.UI.ViewModels
{
   public class AViewModel : INotifyPropertyChanged, IViewModel
   {
      private IBasicFrame _basicFrame;
      private bool _hideIfDisabled;

      // Constructors - Public
      public AViewModel(IBasicFrame basicFrame)
      {
         BasicFrame = basicFrame;
      }

      public IBasicFrame BasicFrame
      {
         get
         {
            // If the frame is null, a default one is created lazily, so a view model built with
            // null still has a frame.
            if (_basicFrame is null)
               _basicFrame = BasicFrameFactory.Create();

            return _basicFrame;
         }
         // The setter never swaps _basicFrame; it passes the value to UpdateClass on the current
         // frame, creating a default frame first if there is none.
         set { BasicFrame.UpdateClass(value); }
      }

      /// <summary>
      /// Each instance gets a new GUID in braced form.
      /// </summary>
      public string ID { get; protected set; } = Guid.NewGuid().ToString("B");

      public event PropertyChangedEventHandler PropertyChanged;

      protected bool _isEnabled = true;
      private bool _isVisible= true;
      private bool _isVisibleOverrideValue = true;
      private bool _toolTipEnabled = true;
      private string _toolTipHeading = "";
      private string _toolTipDescription = "";



      public virtual bool IsEnabled
      {
         get { return _isEnabled; }
         set
         {
            if (_isEnabled == value)
               return;

            _isEnabled = value;

            FirePropertyChanged(nameof(IsEnabled));

            // With HideIfDisabled on, disabling sets _isVisible to false and re-enabling sets it
            // to true. Neither path changes the override value, so turning HideIfDisabled off
            // brings back the caller's choice.
            if ((value == false) && HideIfDisabled)
               SetIsVisible(false, false);
            else
               SetIsVisible(true, false);
         }
      }

      public bool HideIfDisabled
      {
         get { return _hideIfDisabled; }
         set
         {
            if (_hideIfDisabled == value)
               return;

            _hideIfDisabled = value;

            FirePropertyChanged(nameof(HideIfDisabled));

            // For example, HideIfDisabled true with IsEnabled false makes IsVisible false; turning
            // HideIfDisabled off makes the getter return the override value again.
            if (value && (IsEnabled == false))
               SetIsVisible(false, false);
            else
               SetIsVisible(true, false);
         }
      }

      public bool IsVisible
      {
         get
         {
            if (HideIfDisabled)
               return _isVisible;

            return _isVisibleOverrideValue;
         }
         set
         {
            // Asking to show a view model that is hidden because it is disabled is ignored. Any
            // other request stores both values.
            if (value && HideIfDisabled && (IsEnabled == false))
               return;

            SetIsVisible(value, true);
         }
      }
      private void SetIsVisible(bool isVisible, bool isOverride)
      {
         if (isOverride)
            _isVisibleOverrideValue = isVisible;

         _isVisible = isVisible;
         FirePropertyChanged(nameof(IsVisible));
      }

      public bool ToolTipEnabled
      {
         get
         {
            // Blank heading and description report the tooltip as disabled, whatever
            // _toolTipEnabled holds.
            if (string.IsNullOrWhiteSpace(ToolTipHeading) && string.IsNullOrWhiteSpace(ToolTipDescription))
               return false;

            return _toolTipEnabled;
         }
         set
         {
            _toolTipEnabled = value;
            FirePropertyChanged(nameof(ToolTipEnabled));
         }
      }

      public string ToolTipHeading
      {
         get { return _toolTipHeading; }
         set
         {
            _toolTipHeading = value;

            FirePropertyChanged(nameof(ToolTipHeading));
         }

      }

      public string ToolTipDescription
      {
         get { return _toolTipDescription; }
         set
         {
            _toolTipDescription = value;

            FirePropertyChanged(nameof(ToolTipDescription));
         }
      }

      protected void FirePropertyChanged(string propertyName)
      {
         try
         {
            // Exceptions thrown by handlers are caught here, so a failing subscriber never reaches
            // the setter that fired the event.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
         }
         catch (Exception ex)
         {
            BasicFrame.EH.HandleException(ex);
         }
      }
   }
}
