using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
	/// <summary>
	/// The content of a document's segments changed: the target segments changed.
	/// </summary>
	public class TranslatableDocumentContentChangedEventArgs : System.EventArgs
	{
		public TranslatableDocumentContentChangedEventArgs(ICollection<ISegmentContainerNode> changedSegments)
		{
			ChangedSegments = changedSegments;
		}

		public ICollection<ISegmentContainerNode> ChangedSegments { get; }
	}
}
