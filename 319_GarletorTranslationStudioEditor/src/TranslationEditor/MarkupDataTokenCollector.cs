using Garletor.DesktopEditor.EditorApi;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryTools;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// Uses a <see cref="MarkupDataTokenMapping"/> to collect
	/// and store markup data tokens within content ranges.
	/// </summary>
	internal class MarkupDataTokenCollector
	{
		private readonly IFrameworkDocument _document;
		
		public MarkupDataTokenCollector(IFrameworkDocument document)
		{
			_document = document;
			// AcceptSourceTrackChanges starts as true rather than null, so a mapping built before
			// the caller sets it still accepts source track changes.
			AcceptSourceTrackChanges = true;
		}

		/// <summary>
		/// The <see cref="Segment"/> that is used to generate the source tokens.
		/// </summary>
		public Segment LinguaSegment { get; set; }

		/// <summary>
		/// Whether to accept source track changes.
		/// </summary>
		public bool? AcceptSourceTrackChanges { get; set; }

		/// <summary>
		/// List of <see cref="ContentRange"/> that represents the ranges that hold markup data token
		/// information.
		/// </summary>
		public IList<ContentRange> TokenRanges { get; private set; } = new List<ContentRange>();

		/// <summary>
		/// Parses the given markup data segment and creates a mapping between the tokens of the
		/// lingua segment and locations in the markup segment.
		/// </summary>
		/// <param name="markupSegment">
		/// A <see cref="ISegment"/> that can for example be obtained using the GetEditableTargetSegment method on the <see cref="ParagraphUnit"/>.
		/// </param>
		public void Execute(ISegment markupSegment)
		{
			var markupDataTokenMapping = new MarkupDataTokenMapping(LinguaSegment, markupSegment, AcceptSourceTrackChanges, false);
			// The whole list is replaced on each run, never appended to, so TokenRanges only ever
			// holds the ranges of the most recent markup segment.
			TokenRanges = ToContentRanges(markupDataTokenMapping.GetTokenRanges());
		}

		/// <summary>
		/// Converts the given list of <see cref="MarkupDataRange"/> to a list of <see cref="ContentRange"/>.
		/// If the mapping does not contain a token range at a certain position, the corresponding entry in
		/// the returned list will be null.
		/// </summary>
		/// <param name="markupDataRanges">The <see cref="MarkupDataRange"/> to be converted.</param>
		/// <returns>A list of <see cref="ContentRange"/>.</returns>
		private IList<ContentRange> ToContentRanges(IList<MarkupDataRange> markupDataRanges)
		{
			// Null entries are kept in place so that index i of the result still lines up with
			// index i of the mapping's token list.
			IList<ContentRange> contentRanges = new List<ContentRange>();
			foreach (var range in markupDataRanges)
			{
				if (range != null)
				{
					var start = ToPosition(range.From, false);
					// The end is computed with the after flag so the range takes in the last
					// character of the token rather than stopping before it.
					var end = ToPosition(range.Into, true);
					var contentRange = new ContentRange(start, end);
					contentRanges.Add(contentRange);
				}
				else
				{
					contentRanges.Add(null);
				}
			}
			return contentRanges;
		}

		/// <summary>
		/// Converts the given <see cref="MarkupDataPosition"/> to an <see cref="Position"/>.
		/// </summary>
		/// <param name="markupDataPosition">The <see cref="MarkupDataPosition"/> to be converted.</param>
		/// <param name="afterMarkupDataPosition">
		/// If this is the "into" position, the position of the character offset is computed differently when "into" position
		/// is within a text node.
		/// </param>
		/// <returns>A <see cref="Position"/>.</returns>
		private Position ToPosition(MarkupDataPosition markupDataPosition, bool afterMarkupDataPosition)
		{
			var node = FindContentNode(markupDataPosition.MarkupData);
			Position position;

			// Only text nodes can take a character offset, and only they are checked for validity
			// and adjusted.
			if (node is ITextNode textNode)
			{
				var offset = markupDataPosition.CharacterOffset;
				if (afterMarkupDataPosition)
				{
					// Into points at the last character of the token, so one is added to get an
					// exclusive end: a token ending at offset 4 gives an end position at offset 5.
					offset++;
				}
				position = new Position(textNode, offset);
				if (!position.IsValid)
				{
					// There are cases where the Position is not valid. We then use some
					// logic to find the nearest valid Position
					position = GetNearestValidPosition(position);
				}
			}
			else
			{
				// Tags and other nodes that are not text have no character offset, so the position
				// refers to the node as a whole.
				position = new Position(node);
			}
			return position;
		}

		/// <summary>
		/// Using a MarkupData object, finds the corresponding content node in the framework document.
		/// </summary>
		/// <param name="markup">The <see cref="IAbstractMarkupData"/>.</param>
		/// <returns>An <see cref="IAbstractContentNode"/>.</returns>
		private IAbstractContentNode FindContentNode(IAbstractMarkupData markup)
		{
			// With null markup, null is returned and ToPosition passes that null node on to the
			// Position constructor.
			if(markup == null)
			{
				return null;
			}
			// The paragraph is looked up by the paragraph unit id of the markup's parent, so the
			// markup must belong to a paragraph unit that the framework document holds.
			var paragraph = _document.GetParagraph(markup.ParentParagraph.Parent.Properties.ParagraphUnitId);
			return paragraph.FindContentNode(new MarkupDataNodeFinder(markup).IsItem);
		}

		/// <summary>
		/// In certain cases the offset is out of bounds when creating a <see cref="Position"/>.
		/// An example is an MT result that contains an inline tag at the end of the segment:
		/// "Click the Bold button or hit Control +B to apply bold formatting to your text."
		/// where the inline tag "&lt;1&gt;" is at the end of the word "text."
		/// This method attempts to find a corresponding <see cref="Position"/>
		/// following this logic:
		/// </summary>
		/// <param name="position">The input position with an invalid offset.</param>
		/// <returns>A <see cref="Position"/> with a valid offset.</returns>
		private static Position GetNearestValidPosition(Position position)
		{
			// If the next node is a tag pair, return a position of the first node of the tag pair.
			if (position.Node.NextSibling is ITagPairContainerNode tagPairNode)
				return new Position(tagPairNode.StartNode);

			// If the next node is a revision, return a position of the first node of the revision.
			if (position.Node.NextSibling is IRevisionMarkerContainerNode revisionNode)
				return new Position(revisionNode.StartNode);

			// If the next node ia a content node, use its position.
			if (position.Node.NextSibling is IAbstractContentNode nextAbsContentNode)
				return new Position(nextAbsContentNode);

			// Just use the end position of the paragraph as last resort.
			return new Position(position.Node.Parent.EndNode);
		}
	}
}
