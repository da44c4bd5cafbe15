/*
 * Wraps a sequence of paths that is set once in the constructor. The same sequence reference is
 * exposed read-only, not copied.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.Events
{
    internal class EditorOpenDocumentFromPathEvent
    {
        public EditorOpenDocumentFromPathEvent(IEnumerable<string> paths)
        {
            Paths = paths;
        }

        public IEnumerable<string> Paths { get; }
    }
}
