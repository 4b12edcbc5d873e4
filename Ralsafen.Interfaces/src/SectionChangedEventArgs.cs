/*
 * Event payload with the old and new section names, fixed at construction. Nothing here prevents
 * either value from being null.
 */
using System;

namespace Ralsafen.Interfaces
{
    public class SectionChangedEventArgs : EventArgs
    {
        public readonly string OldSection;

        public readonly string NewSection;

        public SectionChangedEventArgs(string oldSection, string newSection)
        {
            this.OldSection = oldSection;
            this.NewSection = newSection;
        }
    }
}
