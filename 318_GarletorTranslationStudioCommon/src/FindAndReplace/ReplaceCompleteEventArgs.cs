/*
 * Event arguments for a completed replace that carry one content range, fixed at construction and
 * exposed read-only through Range.
 */
using System;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
    public class ReplaceCompleteEventArgs : EventArgs
    {
        private readonly ContentRange _range;

        public ReplaceCompleteEventArgs(ContentRange range)
        {
            _range = range;
        }

        public ContentRange Range => _range;
    }
}
