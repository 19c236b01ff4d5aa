using System;
using System.Windows;
using System.Windows.Controls;
using GARDETOR.Common.UI.ViewModels;
using GARDETOR.Global.Core.Math;
using GARDETOR.Global.Core.General;
using GARDETOR.Global.Core.Output;
using GARDETOR.Global.Core.Reflection;
using GARDETOR.Global.Core.Threading;
using GARDETOR.Global.Core.Tuple;

namespace GARDETOR.Common.UI.WPF.ViewModels {
    /// <summary>
    /// Delegate for the name of a property of an ExpootableViewModel that has been clicked
    /// </summary>
    /// <param name="pvm">The PropertyViewModel</param>
    public delegate void PropertyViewModelClickedName(PropertyViewModel pvm);
    /// <summary>
    /// Delegate for the value of a property of an ExpootableViewModel that has been clicked
    /// </summary>
    /// <param name="pvm">The PropertyViewModel</param>
    public delegate void PropertyViewModelClickedValue(PropertyViewModel pvm);
}
