using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class SegmentContextHelper
    {
        /// <summary>
        /// Walks back up to segmentsRequiredForContext steps, inserting each node at the front so
        /// the list is in document order: with 2 required and A, B, C before D, asking for D gives
        /// [B, C]. Zero or less gives an empty list. Stops early at the document start or at a
        /// segment from another file.
        /// </summary>
        public List<ISegmentContainerNode> GetSegmentsForContext(ISegmentContainerNode segmentContainerNode,
            int segmentsRequiredForContext = 1)
        {
            var contextSegmentNodes = new List<ISegmentContainerNode>();
            var filePropertiesForSegment = FilterFrameworkUtilities.GetFilePropertiesForSegment(segmentContainerNode);
            var currentNode = segmentContainerNode;
            for (var i = 0; i < segmentsRequiredForContext; i++)
            {
                currentNode = FilterFrameworkUtilities.FindPreviousSegmentContainerNode(currentNode);
                if (currentNode == null)
                    break;
                // Merged-paragraph markers are passed over until one whose source has content; a
                // whole run of markers uses up only one step of the count.
                if (IsMergedParagraphMarker(currentNode))
                {
                    do
                    {
                        var contextSegmentPair = currentNode.Segment.ParentParagraphUnit
                            .GetSegmentPair(currentNode.Segment.Properties.Id);
                        if (contextSegmentPair.Source.AllSubItems.GetEnumerator().MoveNext())
                        {
                            break;
                        }

                        currentNode = FilterFrameworkUtilities.FindPreviousSegmentContainerNode(currentNode);
                    } while (currentNode != null && IsMergedParagraphMarker(currentNode));
                }

                var contextFileProperties = FilterFrameworkUtilities.GetFilePropertiesForSegment(currentNode);
                // The file check applies only when both segments have file properties.
                if (filePropertiesForSegment != null && contextFileProperties != null 
                                                     && filePropertiesForSegment.FileConversionProperties.FileId !=
                                                     contextFileProperties.FileConversionProperties.FileId)
                {
                    break;
                }

                contextSegmentNodes.Insert(0, currentNode);
            }

            return contextSegmentNodes;
        }

        private static bool IsMergedParagraphMarker(ISegmentContainerNode contextSegmentNode)
        {
            return contextSegmentNode.Segment != null &&
                   contextSegmentNode.Segment.Properties.TranslationOrigin != null &&
                   contextSegmentNode.Segment.Properties.TranslationOrigin.OriginSystem != null &&
                   contextSegmentNode.Segment.Properties.TranslationOrigin.OriginSystem == "MergedParagraph";
        }
    }

}
