/*
 * Event data that carries a single Guid, exposed as a read-only field.
 */
using System;

namespace GARDETOR.Common.UI.V3.Grid
{
    public class VuePersonaliseeSavedEventArgs : EventArgs
    {
        public readonly Guid IdVue;

        public VuePersonaliseeSavedEventArgs(System.Guid idVue)
        {
            IdVue = idVue;
        }
    }
}
