/*
 * Hands session-change handlers the previously active session, stored by the constructor and
 * read-only outside the class.
 */
using System;

namespace Garletor.TranslationStudio.AlignmentEditor
{
    public class SessionChangingEventArgs : EventArgs
    {
        public SessionChangingEventArgs(IAlignmentSession session)
        {
            OldActiveSession = session;
        }
 
        public IAlignmentSession OldActiveSession { get; private set; }
    }
}
