/*
 * Extension helpers that read segment pairs from a translatable document's side-by-side editing
 * view and write an edited segment pair back into it. Reading walks the target edit control's
 * rows. Writing finds the source and target container nodes, compares the stored pair with the
 * given one, and only when something differs applies property and content changes inside one
 * composite command. Content replacement runs on the studio window's thread and wraps each replace
 * in an undo composite operation.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Helpers
{
	internal static class TranslatableDocumentExtensions
	{
		public static IEnumerable<ISegmentPair> GetFilteredSegmentPairs(this ITranslatableDocument document)
		{
			// Any other kind of active view gives an empty sequence rather than null.
			if (!(document.ActiveView is ISideBySideDocumentEditingView view))
			{
				return Enumerable.Empty<ISegmentPair>();
			}

			var rows = view.TargetEditControl.Rows;

			// Non-segment rows and rows with Hidden set are dropped, so the result holds only
			// visible segment rows in row order.
			return rows.Where(x => x.IsSegment && !x.Hidden).Select(x => x.GetSegmentPair());
		}

		public static IEnumerable<ISegmentPair> GetSegmentPairs(this ITranslatableDocument document)
		{
			if (!(document.ActiveView is ISideBySideDocumentEditingView view))
			{
				return Enumerable.Empty<ISegmentPair>();
			}

			var rows = view.TargetEditControl.Rows;

			return rows.Where(x => x.IsSegment).Select(x => x.GetSegmentPair());
		}

		public static void UpdateSegmentPair(this ITranslatableDocument document, ISegmentPair segmentPair)
		{
			var sourceSegmentNode = GetSegmentContainerNode(document, segmentPair, true);
			var targetSegmentNode = GetSegmentContainerNode(document, segmentPair, false);

			// The stored pair is looked up through the source node's paragraph unit by the given
			// pair's id, so it reflects the document before any change is made.
			var projSegPair = sourceSegmentNode.Segment.ParentParagraphUnit.GetSegmentPair(segmentPair.Properties.Id);

			// When source content, target content and properties all match, nothing is applied and
			// no composite command is opened.
			if (SegmentPairsAreEqual(projSegPair, segmentPair))
			{
				return;
			}

			// Property and content updates are grouped in one composite command, and the finally
			// block closes it even if an update throws.
			document.BeginCompositeCommand(StringResources.UpdateSegmentPairOperationName);
			try
			{
			document.UpdateSegmentPairProperties(segmentPair, segmentPair.Properties);

			// Each side is replaced only if its content differs, so a target-only edit leaves the
			// source untouched.
			if (!SegmentsContentIsEqual(sourceSegmentNode.Segment, segmentPair.Source))
			{
				document.NativeBilingualDocument.Source.UpdateSegmentContent(sourceSegmentNode, segmentPair.Source);
			}

			if (!SegmentsContentIsEqual(targetSegmentNode.Segment, segmentPair.Target))
			{
				document.NativeBilingualDocument.Target.UpdateSegmentContent(targetSegmentNode, segmentPair.Target);
			}

			}
			finally
			{
				document.EndCompositeCommand();
			}
		}

        private static ISegmentContainerNode GetSegmentContainerNode(ITranslatableDocument document, ISegmentPair segmentPair, bool source)
		{
			if (segmentPair == null)
			{
				return null;
			}

			var frameworkDocument = source ? document.NativeBilingualDocument.Source : document.NativeBilingualDocument.Target;

			// Both the source and target lookups use the target's paragraph unit id together with
			// the pair id.
			return frameworkDocument.GetSegment(segmentPair.Target.ParentParagraphUnit.Properties.ParagraphUnitId, segmentPair.Properties.Id);
		}

		private static bool SegmentsContentIsEqual(ISegment fSegment, ISegment sSegment)
		{
			if (fSegment.Count != sSegment.Count)
			{
				return false;
			}

			// Items are compared by position with Equals. The count check comes first so
			// sSegment[i] stays in range, and two empty segments compare equal.
			return !fSegment.Where((fItem, i) => !fItem.Equals(sSegment[i])).Any();
		}

		private static bool SegmentPairsAreEqual(ISegmentPair originalSegmentPair, ISegmentPair clonedSegmentPair)
		{
			return SegmentsContentIsEqual(originalSegmentPair.Source, clonedSegmentPair.Source) &&
					SegmentsContentIsEqual(originalSegmentPair.Target, clonedSegmentPair.Target) &&
					originalSegmentPair.Properties.Equals(clonedSegmentPair.Properties);
		}

		private static void UpdateSegmentPairProperties(this ITranslatableDocument document, ISegmentPair segmentPair,
			ISegmentPairProperties segmentPairProperties)
		{
			var segmentNode = GetSegmentContainerNode(document, segmentPair, false);
			document.UpdateSegmentPairProperties(segmentNode, segmentPairProperties);
			// The view is refreshed after every call, even when no properties changed.
			document.ActiveView.Update();
		}

        private static void UpdateSegmentPairProperties(this ITranslatableDocument document, ISegmentContainerNode segmentNode,
			ISegmentPairProperties segmentPairProperties)
		{
			if (segmentNode == null || segmentPairProperties == null)
			{
				return;
			}

			var paragraphUnitId = segmentNode.Segment.ParentParagraphUnit.Properties.ParagraphUnitId;
			var segmentPair = segmentNode.Segment.ParentParagraphUnit.GetSegmentPair(segmentPairProperties.Id);

			// Properties are sent to the native bilingual document only when they differ from the
			// stored ones.
			if (!segmentPair.Properties.Equals(segmentPairProperties))
			{
				document.NativeBilingualDocument.UpdateSegmentProperties(paragraphUnitId, segmentPairProperties);
			}
		}

        private static void UpdateSegmentContent(this IFrameworkDocument frameworkDocument, ISegmentContainerNode segmentContainer, ISegment newSegment)
		{
			var studioWindow = StudioPluginManager.Resolve<Desktop.Platform.IStudioWindow>();
			var segmentContainerNodeOperations = StudioPluginManager.Resolve<ISegmentContainerNodeOperations>();

			if (studioWindow.InvokeRequired)
			{
				// When called off the window's thread, the same call is re-run on it with the same
				// arguments, and this invocation returns.
				studioWindow.Invoke(new System.Action<IFrameworkDocument, ISegmentContainerNode, ISegment>(UpdateSegmentContent), new object[] { frameworkDocument, segmentContainer, newSegment });
				return;
			}

			var segmentRange = segmentContainerNodeOperations.GetSegmentRange(segmentContainer, false, false);

			// An invalid range throws before any undo operation is opened.
			if (!segmentRange.IsValid)
			{
				throw new System.InvalidOperationException(StringResources.RangeIsInvalid);
			}

			try
			{
				frameworkDocument.UndoBuffer.BeginCompositeOperation("Update segment");

				// The fragment is filled with a node created for each item of the new segment and
				// is disposed when the try block ends.
				using var fragment = frameworkDocument.CreateDocumentFragment();
				foreach (var node in newSegment)
				{
					fragment.Add(fragment.NodeFactory.CreateNode(node));
				}

				// The active range is moved to the segment's range so that Replace swaps exactly
				// that segment's content.
				frameworkDocument.MoveActiveRange(segmentRange);
				frameworkDocument.Replace(fragment);
			}
			finally
			{
				frameworkDocument.UndoBuffer.EndCompositeOperation();
			}
		}
	}
}
