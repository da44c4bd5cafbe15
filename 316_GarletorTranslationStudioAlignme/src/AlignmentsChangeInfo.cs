using System.Collections.Generic;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// How a change of the alignments went: the alignments it took away and those it put in their place, so that the
	/// change can be undone and done again.
	/// </summary>
	public class AlignmentsChangeInfo
	{
		public AlignmentsChangeInfo(List<AlignmentData> originalState, List<AlignmentData> newState)
		{
			OriginalState = originalState;
			NewState = newState;
		}

		public List<AlignmentData> OriginalState { get; }

		public List<AlignmentData> NewState { get; }
	}
}
