using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents an object that indicates whether a <see cref="ISegmentContainerNode"/> is a navigation target.
	/// </summary>
	public interface IGoToPredicate
	{
		/// <summary>
		/// Indicates whether the editor should jump to the specified <see cref="ISegmentContainerNode"/>.
		/// </summary>
		/// <param name="document">The document.</param>
        /// <param name="segment">The segment container node in question.</param>
		/// <param name="sourceFrameWorkDocument">The source framework document.</param>
        /// <returns><b>true</b> if the editor should jump to the specified segment node; otherwise <b>false</b>.</returns>
		bool IsGoToSegment(ITranslatableDocument document, ISegmentContainerNode segment, IFrameworkDocument sourceFrameWorkDocument);
	}
}
