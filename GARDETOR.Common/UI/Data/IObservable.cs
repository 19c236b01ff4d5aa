/*
 * Declares containers that hold one variable and raise an event carrying its old and new value
 * when it changes. The generic form hides the untyped Variable and event behind typed ones.
 */
using System;

namespace GARDETOR.Common.UI.Data
{
  public delegate void OnVariableChanged(IVariableContainer sender, IVariableChangedEventArgs<object> eventArgs);
  public delegate void OnVariableChanged<T>(IVariableContainer<T> sender, IVariableChangedEventArgs<T> eventArgs);
  public interface IVariableContainer : GARDETOR.Common.Core.IBasic
  {
    object Variable { get; set; }
    Type   VariableType { get; }

    event OnVariableChanged VariableChanged;
  }
  /// <summary>
  /// Because these members use new, an implementation has to serve both the object and the T
  /// versions of Variable and VariableChanged.
  /// </summary>
  public interface IVariableContainer<T> : IVariableContainer, GARDETOR.Common.Core.IBasic
  {
    new T Variable { get; set; }

    new event OnVariableChanged<T> VariableChanged;
  }



  public interface IVariableChangedEventArgs<T>
  {
    T NewVariable { get; }
    T OldVariable { get; }
  }  
}
