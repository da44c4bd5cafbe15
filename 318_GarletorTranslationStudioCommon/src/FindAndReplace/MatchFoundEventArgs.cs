/*
 * Event arguments that carry the target of a found match, set once at construction and exposed
 * read-only through Target.
 */
using System;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
    public class MatchFoundEventArgs : EventArgs, IMatchFoundEventArgs
    {
        private readonly FindTarget _target;

        public MatchFoundEventArgs(FindTarget target)
        {
            _target = target;
        }

        public FindTarget Target => _target;
    }
}
