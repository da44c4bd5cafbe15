using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.JavaResource.Preview
{
    public class JavaBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
    {
        /// <summary>
        /// The combined reference joins paragraph unit id and segment id, e.g. "p1DELIMITER3".
        /// </summary>
        const string IdCombinationFormat = "{0}DELIMITER{1}";
        protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {
            // This method puts a unique, user visible marker for both the start and end of the
            // segment and then add them to the segment data.
            // This operation is performed on Text data.
            // These markers will be use later, once the folder is packaged, to relocate the text to the correct
            // segments.

            // Note: once the user has edited the file in the editor, then these id's have been removed from the output
            // files.

            // Note that on generation - these parts will be nornally ignored but but we can try to extract it afterwards...
            // Note also need to make it vizible so that segment positions do not change between
            // the editor and the generator.

            
            string segmentIdCombined = string.Format(CultureInfo.InvariantCulture, IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id );
            // The start marker must go in first so that, on an empty segment, the end marker is
            // appended to the same text item.
            this.AddSegmentStartAnnotation(segment, segmentIdCombined);
            this.AddSegmentEndAnnotation(segment);
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            // this looks messy however the use of prefix and suffixes enables easy parsing for
            // the processing types.
            string startAnnotation = AnnotationHelpers.StartAnnotationPrefix + segmentReference + AnnotationHelpers.StartAnnotationSuffix;

            // A segment that starts with a tag or other non-text item gets a separate text item
            // inserted at position 0.
            IText text = segment.FirstOrDefault() as IText;
            if (text != null)
            {
                // Note need to watch out for InlineTag - we want to add identifiers to it
                // but that is too complex for our preview that we will ignore for now.
                text.Properties.Text = startAnnotation + text.Properties.Text;
            }
            else
            {
                // New items come from the factories so they match the items the segment already
                // holds.
                text = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(startAnnotation));
                segment.Insert(0, text);
            }
        }

        private void AddSegmentEndAnnotation(ISegment segment)
        {
            string Annotation = AnnotationHelpers.EndAnnotation;

            // After the start marker is added the segment is never empty, so on a segment with
            // only a start marker this finds that text and appends to it.
            IText text = segment.LastOrDefault() as IText;
            if (text != null)
            {
                // Note need to watch out for InlineTag - we want to add identifiers to it
                // but that is too complex for our preview that we will ignore for now.
                text.Properties.Text = text.Properties.Text + Annotation;
            }
            else
            {
                // Used when the segment ends with a non-text item, leaving the marker as the last
                // item.
                text = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(Annotation));
                segment.Add(text);
            }
        }
    }
}
