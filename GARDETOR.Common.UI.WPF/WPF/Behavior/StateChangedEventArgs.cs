/*
 * Immutable pair of old and new bool states, carried by IsPressedChanged and set once in the
 * constructor.
 */
using System;

namespace GARDETOR.Common.UI.WPF.Behavior
{
    public class StateChangedEventArgs : EventArgs
    {   
        public StateChangedEventArgs(bool oldState, bool newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public bool OldState
        {
            get; 
            private set;
        }

        public bool NewState
        {
            get;
            private set;
        }
    }
}
