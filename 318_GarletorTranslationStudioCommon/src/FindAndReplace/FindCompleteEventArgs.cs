using System;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// A search that found no further match: whether it found any before.
	/// </summary>
	public class FindCompleteEventArgs : EventArgs, IFindCompleteEventArgs
	{
		public FindCompleteEventArgs(bool matchesFound)
		{
			MatchesFound = matchesFound;
		}

		public bool HasMultiplePages => false;

		public bool MatchesFound { get; }
	}
}
