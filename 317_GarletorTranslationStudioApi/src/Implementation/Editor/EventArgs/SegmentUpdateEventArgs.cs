using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
	/// <summary>
	/// A segment of a document was added to the translation memories: the segment and the memories' import result.
	/// </summary>
	public class SegmentUpdateEventArgs : System.EventArgs
	{
		public SegmentUpdateEventArgs(ISegmentContainerNode segment, ImportResult result)
		{
			Segment = segment;
			Result = result;
		}

		public ISegmentContainerNode Segment { get; }

		public ImportResult Result { get; }
	}
}
