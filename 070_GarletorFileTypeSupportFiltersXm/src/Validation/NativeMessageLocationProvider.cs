/*
 * Maps a line and offset reported against the written target file back to a paragraph unit and
 * segment. A node identifier built from the coordinates is looked up in the writer context. A
 * match yields a location just past the last segment's target text, and no match yields an empty
 * LocationInfo.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	public class NativeMessageLocationProvider : INativeTextLocationInfoProvider
	{
		private readonly INodeIdentifierFactory _nodeIdentifierFactory;
		private readonly ParagraphUnitsWriterContext _paragraphUnitsWriterContext;
		private readonly SimpleTextExtractorVisitor _textExtractorVisitor;

		public NativeMessageLocationProvider(ParagraphUnitsWriterContext paragraphUnitsWriterContext,
			INodeIdentifierFactory nodeIdentifierFactory, SimpleTextExtractorVisitor textExtractorVisitor)
		{
			_paragraphUnitsWriterContext = paragraphUnitsWriterContext;
			_nodeIdentifierFactory = nodeIdentifierFactory;
			_textExtractorVisitor = textExtractorVisitor;
		}

		public LocationInfo GetLocationInfo(NativeTextLocation nativeLocation)
		{
			// we need to find the paragraph unit that has a node with the specified coordinates written
			var paragraphUnitUnderMatch = GetParagraphWithMatchingLocation(nativeLocation.Line, nativeLocation.Offset);
			// No paragraph unit was written at these coordinates, so a default LocationInfo is
			// returned rather than null.
			if (paragraphUnitUnderMatch == null)
			{
				return new LocationInfo();
			}

			// The location is tied to the last segment pair, and with no segment pairs the segment
			// id stays null.
			var lastSegmentPair = paragraphUnitUnderMatch.ParagraphUnit.SegmentPairs.LastOrDefault();
			SegmentId? segmentId = lastSegmentPair?.Properties.Id;

			// The count is the target text length plus one, so target text "abc" gives 4, placing
			// the location just after the text; with no segment it is 0. The same value is used
			// for both character offsets below.
			int residualCharacterCount = segmentId == null
				? 0
				: _textExtractorVisitor.ExtractText(paragraphUnitUnderMatch.ParagraphUnit.Target).Length + 1;

			return new LocationInfo
			{
				ParagraphUnitId = paragraphUnitUnderMatch.ParagraphUnit.Properties.ParagraphUnitId,
				SegmentId = segmentId,
				CharactersAfterParagraphStart = residualCharacterCount,
				CharactersAfterSegment = residualCharacterCount,
				SourceOrTarget = ContentRestriction.Target
			};
		}

		/// <summary>
		/// The writer context resolves the node identifier to the paragraph unit whose target was
		/// written there, or null.
		/// </summary>
		private NodeParagraphUnit GetParagraphWithMatchingLocation(int lineNumber, int linePosition)
		{
			INodeIdentifier identifiedNode = _nodeIdentifierFactory.Create(lineNumber, linePosition);
			return _paragraphUnitsWriterContext.GetParagraphUnitByTargetPosition(identifiedNode);
		}
	}
}
