/*
 * Event payload carrying a name from before and after a change; both values are fixed at
 * construction.
 */
using System;

namespace Ralsafen.Interfaces
{
    public class NameChangedEventArgs : EventArgs
    {
        public readonly string OldName;

        public readonly string NewName;

        public NameChangedEventArgs(string oldName, string newName)
        {
            this.OldName = oldName;
            this.NewName = newName;
        }
    }
}
