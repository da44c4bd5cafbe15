using System;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// Names the session that became active and the one that was active before; either may be null.
	/// </summary>
	public class SessionChangedEventArgs : EventArgs
	{
		public SessionChangedEventArgs(IAlignmentSession oldActiveSession, IAlignmentSession newActiveSession)
		{
			OldActiveSession = oldActiveSession;
			NewActiveSession = newActiveSession;
		}

		public IAlignmentSession OldActiveSession { get; }

		public IAlignmentSession NewActiveSession { get; }
	}
}
