/*
 * Creates a new MsgBox on each Create call, so every box keeps its own title state and flag.
 */
using GARDETOR.Common.UI.InformationDisplay;
using System;
using System.Windows;
using System.Windows.Interop;

namespace GARDETOR.Common.UI.WPF.InformationDisplay
{
    internal class MsgBoxFactory : IMsgBoxFactory
    {
        public IntPtr Owner
        {
            get;
            set;
        }

        public IMsgBox Create()
        {
            return new MsgBox();
        }
    }
}
