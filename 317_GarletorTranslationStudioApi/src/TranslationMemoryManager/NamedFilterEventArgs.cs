/*
 * Event arguments carrying a named translation memory filter, fixed at construction and read-only.
 */
using System;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public class NamedFilterEventArgs : EventArgs
    {
        public NamedFilterEventArgs(INamedTmFilter filter)
        {
            Filter = filter;
        }

        public INamedTmFilter Filter { get; }
    }
}
