/*
 * Converts a LiteBCM paragraph into a Core BCM paragraph by visiting the lite tree and building
 * matching Core nodes. A stack passes results upward. A leaf visit pushes its new node. A
 * container visit converts its children, pops each child's node into the new container, then
 * pushes the container. VisitParagraph starts the walk and creates both the result and the stack,
 * so it must be called first. Result is only filled after that call.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using MideLix.BcmLite;
using MideLix.BcmLite.Annotations;
using MideLix.BcmLite.Common;
using Paragraph = Garletor.Core.Bcm.BcmModel.Paragraph;
using PlaceholderTag = Garletor.Core.Bcm.BcmModel.PlaceholderTag;
using RevisionContainer = Garletor.Core.Bcm.BcmModel.RevisionContainer;
using Segment = Garletor.Core.Bcm.BcmModel.Segment;
using TagPair = Garletor.Core.Bcm.BcmModel.TagPair;
using StructureTag = Garletor.Core.Bcm.BcmModel.StructureTag;
using TextMarkup = MideLix.BcmLite.TextMarkup;

namespace Garletor.TranslationResourcesApi.LiteBCM.Converters
{
	public class LiteToCoreParagraphConverter : LiteBcmVisitor
	{
		private Paragraph _result;
		/// <summary>
		/// Holds converted nodes that are waiting to be attached to a parent. Each visit method
		/// shown here leaves exactly one node on the stack for its caller to pop.
		/// </summary>
		private Stack<Core.Bcm.BcmModel.MarkupData> _currentMarkup;

		public Paragraph Result
		{
			get { return _result; }
		}

		public override void VisitParagraph(MideLix.BcmLite.Paragraph paragraph)
		{
			// A new result and stack are created on every call, so one converter can be reused for
			// several paragraphs.
			_result = new Core.Bcm.BcmModel.Paragraph { Id = paragraph.Id };
			_currentMarkup = new Stack<Core.Bcm.BcmModel.MarkupData>();

			foreach (var markupData in paragraph.Children)
			{
				markupData.AcceptVisitor(this);
				// Pops the node the child's visit pushed. If the stack is not then empty, an
				// exception is thrown. If the visit pushed nothing, Pop on the empty stack throws,
				// so each top-level child must produce exactly one node.
				_result.Add(_currentMarkup.Pop());
				if (_currentMarkup.Count > 0)
				{
					throw new InvalidOperationException("Markup stack not empty after processing paragraph");
				}
			}
		}

		public override void VisitSegment(MideLix.BcmLite.Segment segment)
		{
			// A null lite TranslationOrigin stays null. Otherwise its seven fields are copied into
			// a new Core object.
			var currentElement = new Segment(segment.SegmentNumber)
			{
				Id = segment.Id,
				ConfirmationLevel = segment.ConfirmationLevel,
				IsLocked = segment.IsLocked,
				SegmentNumber = segment.SegmentNumber,
				TranslationOrigin = segment.TranslationOrigin == null
					? null
					: new Core.Bcm.BcmModel.TranslationOrigin
					{
						CreatedBy = segment.TranslationOrigin.CreatedBy,
						CreatedOn = segment.TranslationOrigin.CreatedOn,
						MatchPercent = segment.TranslationOrigin.MatchPercent,
						ModifiedBy = segment.TranslationOrigin.ModifiedBy,
						ModifiedOn = segment.TranslationOrigin.ModifiedOn,
						OriginSystem = segment.TranslationOrigin.OriginSystem,
						OriginType = segment.TranslationOrigin.OriginType
					}
			};

			VisitChildren(segment, currentElement);
		}

		public override void VisitLockedContentContainer(MideLix.BcmLite.LockedContentContainer lockedContentContainer)
		{
			var currentElement = new Core.Bcm.BcmModel.LockedContentContainer(lockedContentContainer.Id);
			VisitChildren(lockedContentContainer, currentElement);
		}

		public override void VisitRevisionContainer(MideLix.BcmLite.RevisionContainer revisionContainer)
		{
			// Author is not taken from the lite container: every converted revision gets the fixed
			// text "N/A".
			var currentElement = new RevisionContainer(revisionContainer.RevisionType)
			{
				Id = revisionContainer.Id,
				Author = "N/A"
			};
			VisitChildren(revisionContainer, currentElement);
		}

		public override void VisitTagPair(MideLix.BcmLite.TagPair tagPair)
		{
			// A null TagNumber becomes an empty string. Placeholder and structure tags do the
			// same.
			var currentElement = new TagPair(tagPair.Id, tagPair.TagPairDefinitionId)
			{
				TagNumber = tagPair.TagNumber ?? string.Empty
			};
			VisitChildren(tagPair, currentElement);
		}

		public override void VisitTerminologyContainer(MideLix.BcmLite.Annotations.TerminologyAnnotationContainer terminologyAnnotation)
		{
			var currentElement = new Core.Bcm.BcmModel.Annotations.TerminologyAnnotationContainer(
				terminologyAnnotation.Id,
				terminologyAnnotation.TerminologyDataId
			);
			VisitChildren(terminologyAnnotation, currentElement);
		}

		public override void VisitCommentContainer(MideLix.BcmLite.Annotations.CommentContainer commentContainer)
		{
			var currentElement = new Core.Bcm.BcmModel.Annotations.CommentContainer(
				commentContainer.Id,
				commentContainer.CommentDefinitionId
			);
			VisitChildren(commentContainer, currentElement);
		}

		/// <summary>
		/// Placeholder tags are leaves: nothing below them is visited, and the new tag is pushed
		/// directly.
		/// </summary>
		public override void VisitPlaceholderTag(MideLix.BcmLite.PlaceholderTag tag)
		{
			var currentElement = new PlaceholderTag(tag.Id, tag.PlaceholderTagDefinitionId)
			{
				TagNumber = tag.TagNumber ?? string.Empty
			};

			_currentMarkup.Push(currentElement);
		}

		public override void VisitText(TextMarkup text)
		{
			var currentElement = new Core.Bcm.BcmModel.TextMarkup(text.Text)
			{
				Id = text.Id
			};
			_currentMarkup.Push(currentElement);
		}

		/// <summary>
		/// Children are visited in order, and each child's node is popped and added right away, so
		/// document order is kept. The Count check skips children whose visit pushed nothing.
		/// Example: a tag pair holding text "a" and a placeholder first pushes and pops the text,
		/// then pushes and pops the placeholder, and finally pushes the pair itself for its parent.
		/// </summary>
		private void VisitChildren(MideLix.BcmLite.MarkupDataContainer container, Core.Bcm.BcmModel.MarkupDataContainer currentElement)
		{
			foreach (var markup in container.Children)
			{
				markup.AcceptVisitor(this);

				if (_currentMarkup.Count > 0)
				{
					currentElement.Add(_currentMarkup.Pop());
				}
			}

			_currentMarkup.Push(currentElement);
		}

		public override void VisitFeedbackContainer(MideLix.BcmLite.FeedbackContainer feedbackContainer)
		{
			// Only Error, Warning and Suggestion are mapped. Any other value throws
			// ArgumentOutOfRangeException, and that exception leaves the paragraph conversion.
			Core.Bcm.BcmModel.FeedbackType feedbackType;
			switch (feedbackContainer.FeedbackType)
			{
				case MideLix.BcmLite.FeedbackType.Error:
					feedbackType = Core.Bcm.BcmModel.FeedbackType.Error;
					break;
				case MideLix.BcmLite.FeedbackType.Warning:
					feedbackType = Core.Bcm.BcmModel.FeedbackType.Warning;
					break;
				case MideLix.BcmLite.FeedbackType.Suggestion:
					feedbackType = Core.Bcm.BcmModel.FeedbackType.Suggestion;
					break;
				default: throw new ArgumentOutOfRangeException();
			}
			var currentElement = new Core.Bcm.BcmModel.FeedbackContainer(feedbackType)
			{
				Id = feedbackContainer.Id,
				Author = feedbackContainer.Author,
				Comment = feedbackContainer.Comment,
				Timestamp = feedbackContainer.Timestamp,
				Origin = feedbackContainer.Origin,
				Category = feedbackContainer.Category,
				DocumentCategory = feedbackContainer.DocumentCategory,
				ReplacementId = feedbackContainer.ReplacementId,
				Severity = feedbackContainer.Severity
			};
			// The feedback container is pushed without visiting its children, so the converted
			// container only has the fields copied above.
			_currentMarkup.Push(currentElement);
		}

		public override void VisitStructure(MideLix.BcmLite.StructureTag structureTag)
		{
			var currentElement = new StructureTag
			{
				Id = structureTag.Id,
				StructureTagDefinitionId = structureTag.StructureTagDefinitionId,
				TagNumber = structureTag.TagNumber ?? string.Empty
			};
			// Structure tags are pushed as leaves, like placeholder tags.
			_currentMarkup.Push(currentElement);
		}
	}
}
