/*
 * Carries the changed integer, readable and settable only within this assembly.
 */
using System;

namespace Licensing
{
    public class ValueChangedEventArgs : EventArgs
    {
        internal int NewValue
        {
            get;
            set;

        }
    }
}
