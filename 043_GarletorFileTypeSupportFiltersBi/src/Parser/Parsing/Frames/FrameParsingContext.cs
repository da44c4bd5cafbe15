/*
 * Keeps the frames being parsed on a stack. SetCurrentFrame enters a nested frame and
 * ExitCurrentFrame leaves it, in reverse order.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class FrameParsingContext
	{
		private readonly Stack<Parser.MifObjectModel.Frame> _frames;

		public Parser.MifObjectModel.Frame CurrentFrame
		{
			get
			{
				// Returns null, not an exception, when no frame is open.
				return _frames.Count > 0 ? _frames.Peek() : null;
			}
		}

		public FrameParsingContext()
		{
			_frames = new Stack<Parser.MifObjectModel.Frame>();
		}

		public void SetCurrentFrame(MifObjectModel.Frame frame)
		{
			_frames.Push(frame);
		}

		public void ExitCurrentFrame()
		{
			// Stack.Pop throws InvalidOperationException on an empty stack, so each exit needs an
			// earlier SetCurrentFrame.
			_frames.Pop();
		}
	}
}
