/*
 * Builds one canonical text for a segment's markup tree and exposes it as HashText, with HashValue
 * as that text's hash code. The class is a visitor: each Visit method appends markers shared with
 * SegmentStringAnnotatorV2 plus the element's content to a single StringBuilder, and VisitChildren
 * recurses in document order. Placeholder and tag-pair content is wrapped in a fixed delimiter.
 * Tag-pair markup and formatting groups are dropped or kept according to the IgnoreFormatting
 * setting. The builder is never cleared, so an instance should visit one tree before HashText or
 * HashValue is read; a second tree would be appended to the first.
 */
using System;
using System.Linq;
using System.Text;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
	internal class PmHashCalculatorV2 : BcmVisitor
	{
		/// <summary>
		/// Only IgnoreFormatting is read from the settings, and only in VisitTagPair.
		/// </summary>
		private readonly PerfectMatchSettingsV2 _settings;
		/// <summary>
		/// Grows with every Visit call and is read only through HashText.
		/// </summary>
		private readonly StringBuilder _hashText;
		/// <summary>
		/// Resolves formatting-group ids in VisitTagPair and paragraph-unit comment ids in
		/// AppendComments.
		/// </summary>
		private readonly FileSkeleton _fileSkeleton;

		/// <summary>
		/// Builds the whole string through HashText on each read, so reading it mid-visit hashes a
		/// partial text.
		/// </summary>
		internal int HashValue
		{
			get { return HashText.GetHashCode(); }
		}

		internal string HashText => _hashText.ToString();

		internal PmHashCalculatorV2(PerfectMatchSettingsV2 settings, FileSkeleton fileSkeleton)
		{
			_settings = settings;
			_hashText = new StringBuilder();
			_fileSkeleton = fileSkeleton;
		}

		/// <summary>
		/// Appends " StartComntMrkr SGC" and the separator, then another separator from
		/// AppendComment before the comment text, giving "SGC::text". The commented children follow
		/// between CntStr and CntEnd, so a comment's text and its scope both change the hash.
		/// </summary>
		public override void VisitCommentContainer(CommentContainer commentContainer)
		{
			_hashText.Append(SegmentStringAnnotatorV2.CommentPrefix);
			_hashText.Append(SegmentStringAnnotatorV2.SegmentComment);
			_hashText.Append(SegmentStringAnnotatorV2.Separator);
			AppendComment(commentContainer);
			_hashText.Append(SegmentStringAnnotatorV2.CommentedContentStart);
			VisitChildren(commentContainer);
			_hashText.Append(SegmentStringAnnotatorV2.CommentedContentEnd);
			_hashText.Append(SegmentStringAnnotatorV2.CommentSuffix);
		}

		private void AppendComment(CommentContainer comment)
		{
			_hashText.Append(SegmentStringAnnotatorV2.Separator);
			_hashText.Append(comment.Definition.Text);
		}

		public void VisitLockedContent(LockedContentContainer lockedContent)
        {
            VisitChildren(lockedContent);
        }

		/// <summary>
		/// Wraps the placeholder's content in the unique tag delimiters. Any localizable
		/// sub-content is first bracketed with braces, so a change inside it changes the hash. A
		/// null TagContent with no sub-content adds only the delimiters, because string
		/// concatenation treats null as empty.
		/// </summary>
		public override void VisitPlaceholderTag(PlaceholderTag tag)
		{
			var tagContentString = tag.Definition.TagContent;

			var subContent = tag.Definition.SubContent;
			if(subContent?.Count > 0)
			{
				tagContentString = AddLocalizableContentBrackets(tagContentString, tag.Definition.SubContent);
			}

			_hashText.Append(AddUniqueTagContent(tagContentString));
		}
       
		/// <summary>
		/// The unusual delimiter keeps tag markup from matching ordinary text that spells out the
		/// same characters.
		/// </summary>
		private static string AddUniqueTagContent(string tagContent)
        {
	        const string frontTag = "{GARLETOR_TAG[(";
	        const string backTag = ")]}";
	        return frontTag + tagContent + backTag;
        }

		/// <summary>
		/// lengthChange moves each offset right by the two braces already inserted, so the offsets
		/// must refer to the original content, ascend and not overlap. For example, with "abcdef"
		/// and sub-contents (offset 1, length 2) and (4, 1), the first pass gives "a{bc}def" and
		/// the second, at offset 4+2=6, gives "a{bc}d{e}f". Offsets past the end make Substring
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		private string AddLocalizableContentBrackets(string tagContentString, SubContentCollection localizableContents)
		{
            if (tagContentString == null)
            {
                throw new ArgumentNullException(nameof(tagContentString));
            }

            if (localizableContents == null)
            {
                throw new ArgumentNullException(nameof(localizableContents));
            }

            var lengthChange = 0;

            // TagContent has localizable content which should be surrounded by {} brackets in PureText representation
            foreach (var localizableSubContent in localizableContents)
            {
                var beforeLocContentTokens = tagContentString.Substring(0, localizableSubContent.SourceTagContentOffset + lengthChange); // everything until the localizable part
                var locContent = tagContentString.Substring(localizableSubContent.SourceTagContentOffset + lengthChange, localizableSubContent.Length); // the localizable part
                var afterLocContentTokens = tagContentString.Substring(localizableSubContent.SourceTagContentOffset + lengthChange + localizableSubContent.Length, tagContentString.Length - localizableSubContent.SourceTagContentOffset - lengthChange - localizableSubContent.Length); // rest of the string after the localizable part

                tagContentString = beforeLocContentTokens + "{" + locContent + "}" + afterLocContentTokens;
                lengthChange += 2; // because we have added two '{' and '}' chars
            }

            return tagContentString;
        }

		/// <summary>
		/// The revision type sits between the prefix and the separator, so identical text under
		/// different revision types hashes differently.
		/// </summary>
		public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            _hashText.Append(SegmentStringAnnotatorV2.RevisionPrefix);
            _hashText.Append(revisionContainer.RevisionType);
            _hashText.Append(SegmentStringAnnotatorV2.Separator);
            VisitChildren(revisionContainer);
            _hashText.Append(SegmentStringAnnotatorV2.RevisionSuffix);
        }

        /// <summary>
        /// A null feedback comment adds nothing, leaving the separator directly before the
        /// children.
        /// </summary>
        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            _hashText.Append(SegmentStringAnnotatorV2.FeedbackPrefix);
            _hashText.Append(feedbackContainer.FeedbackType);
            _hashText.Append(SegmentStringAnnotatorV2.Separator);
            _hashText.Append(feedbackContainer.Comment ?? string.Empty);
            VisitChildren(feedbackContainer);
            _hashText.Append(SegmentStringAnnotatorV2.FeedbackSuffix);
        }

        /// <summary>
        /// When the parent paragraph unit has comments, this writes the PUC marker and each
        /// comment's text before the segment's children. Unlike the annotator, it adds no
        /// CntStr/CntEnd or comment suffix around them.
        /// </summary>
        public override void VisitSegment(Segment segment)
        {
            if (SegmentStringAnnotatorV2.HasParagraphUnitComments(segment))
            {
                _hashText.Append(SegmentStringAnnotatorV2.CommentPrefix);
                _hashText.Append(SegmentStringAnnotatorV2.ParagraphUnitComment);
                _hashText.Append(SegmentStringAnnotatorV2.Separator);
                AppendComments(segment.ParentParagraphUnit.CommentDefinitionIds);
            }

            VisitChildren(segment);
        }

        /// <summary>
        /// Each comment text is preceded by its own separator, so two comments appear as
        /// ":first:second".
        /// </summary>
        private void AppendComments(System.Collections.Generic.IEnumerable<int> commentIds)
        {
            if (commentIds == null)
            {
                return;
            }

            foreach (var commentId in commentIds)
            {
                _hashText.Append(SegmentStringAnnotatorV2.Separator);
                var commentDefinition = _fileSkeleton.CommentDefinitions.GetById(commentId);
                _hashText.Append(commentDefinition.Text);
            }
        }
		
		/// <summary>
		/// Start and end tag content are left out only when the tag can hide and IgnoreFormatting
		/// is on. Children are visited either way, so the text inside stays in the hash.
		/// </summary>
		public override void VisitTagPair(TagPair tagPair)
        {

	        var isCanHideAndIgnoreFormatting = tagPair.Definition.CanHide && _settings.IgnoreFormatting;

	        var isCanHideButNotIgnoreFormatting = !isCanHideAndIgnoreFormatting;
	        if (isCanHideButNotIgnoreFormatting)
	        {
                string startTagContentString = tagPair.Definition.StartTagContent;

                _hashText.Append(AddUniqueTagContent(startTagContentString));
	        }

	        // A FormattingGroupId of 0 writes nothing here, and neither does IgnoreFormatting
	        // being on, even for tags that cannot hide.
	        var MustAppendFormattingGroup = tagPair.Definition.FormattingGroupId != 0 && !_settings.IgnoreFormatting;
	        if (MustAppendFormattingGroup)
	        {
                string serializedFormatGroup = SerializeFormatting(_fileSkeleton.FormattingGroups.GetById(tagPair.Definition.FormattingGroupId));
                _hashText.Append("{" + serializedFormatGroup + "}");
            }

            VisitChildren(tagPair);

	        var isCanHideButNotIgnoreFormattingTag = !isCanHideAndIgnoreFormatting;
	        if (isCanHideButNotIgnoreFormattingTag)
	        {
		        _hashText.Append(AddUniqueTagContent(tagPair.Definition.EndTagContent));
	        }
		}

		/// <summary>
		/// Writes each item as "[key:value]" and joins them with commas. Items Bold=True and
		/// Size=10 become "[Bold:True],[Size:10]", then braces are added by the caller. The result
		/// follows the order the group enumerates its items, so the same items in another order
		/// hash differently.
		/// </summary>
		private string SerializeFormatting(FormattingGroup formattingGroup)
		{
			var items = formattingGroup.Items.Select(x => $"[{x.Key}:{x.Value}]");	
			return string.Join(",", items);
		}

		public override void VisitText(TextMarkup text)
        {
			_hashText.Append(text.Text);
		}

		/// <summary>
		/// Dispatches each child back through AcceptVisitor, which is how nested containers reach
		/// the matching Visit method.
		/// </summary>
		private void VisitChildren(MarkupDataContainer container)
		{
			foreach (var data in container)
			{
				data.AcceptVisitor(this);
			}
		}

		#region Ignored BcmData

		/// <summary>
		/// Structure tags, locked content containers and paragraphs add nothing and their children
		/// are not visited, so content inside them never changes the hash.
		/// </summary>
		public override void VisitStructure(StructureTag structureTag)
		{
		}

		public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
		{
		}

		public override void VisitParagraph(Paragraph paragraph)
		{
		}

		/// <summary>
		/// Adds no marker for the annotation itself but visits the children, so
		/// terminology-annotated text still counts.
		/// </summary>
		public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
		{
			VisitChildren(terminologyAnnotation);
		}

		#endregion
	}
}
