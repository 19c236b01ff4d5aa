/*
 * Declares a lookup of a view model by its ID, plus delegates that supply an owner window handle
 * and report when it changes.
 */
using System;

namespace GARDETOR.Common.UI
{
  public interface IUIManagerApplication
  {
    GARDETOR.Common.UI.ViewModels.IViewModel FindViewModelByID(string id);
  }
  public delegate IntPtr GetOwnerHandle();
  public delegate void OwnerHandleChanged(IntPtr newOwnerHandle);
}
