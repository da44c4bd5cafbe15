/*
 * Event data carrying the entry an event concerns; Entry can be replaced after construction.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class EntryEventArgs : EventArgs
    {
        public Entry Entry { get; set; }

        public EntryEventArgs(Entry entry)
        {
            Entry = entry;
        }
    }
}
