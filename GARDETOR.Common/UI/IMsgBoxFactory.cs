/*
 * Creates IMsgBox instances and holds Owner, a settable IntPtr.
 */
using System;

namespace GARDETOR.Common.UI
{
    public interface IMsgBoxFactory
    {
        IntPtr Owner { get; set; }
        IMsgBox Create();
    }
}
