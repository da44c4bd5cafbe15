using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TQA
{
	/// <summary>
	/// Interface for resolving the set of content nodes associated with TQA entries.
	/// </summary>
	public interface ITQAAssociatedNodes
	{
		/// <summary>
		/// Nodes associated with TQA entries.
		/// </summary>
		IEnumerable<IRevisionMarkerContainerNode> AssociatedNodes { get; set; }

		/// <summary>
		/// Sets AssociatedNodes to the siblings of the given revision.
		/// </summary>
		void SetAssociatedTQASiblings(IDocumentRevision documentRevision);
	}
}
