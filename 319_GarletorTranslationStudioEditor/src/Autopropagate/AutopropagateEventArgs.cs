using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	/// <summary>
	/// What the auto-propagation dialog tells: the repetition shown so far and the one shown next (null for none),
	/// or the repetitions the user chose to fill.
	/// </summary>
	public class AutopropagateEventArgs : EventArgs
	{
		public AutopropagateEventArgs(ISegmentContainerNode currentRepetitionSegment, ISegmentContainerNode nextRepetitionSegment,
			IList<AutopropagateMatchItem> autopropagationList)
		{
			CurrentRepetitionSegment = currentRepetitionSegment;
			NextRepetitionSegment = nextRepetitionSegment;
			AutopropagationList = autopropagationList;
		}

		public ISegmentContainerNode CurrentRepetitionSegment { get; }

		public ISegmentContainerNode NextRepetitionSegment { get; }

		public IList<AutopropagateMatchItem> AutopropagationList { get; }
	}
}
