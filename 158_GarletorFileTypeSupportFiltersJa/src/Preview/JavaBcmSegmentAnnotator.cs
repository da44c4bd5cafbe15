using System.Linq;
using System.Runtime;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.JavaResource.Preview;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.JavaResource.Preview
{
    public class JavaBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            // This method puts a unique, user visible marker for both the start and end of the
            // segment and then add them to the segment data.
            // This operation is performed on Text data.
            // These markers will be use later, once the folder is packaged, to relocate the text to the correct
            // segments.

            // Note: once the user has edited the file in the editor, then these id's have been removed from the output
            // files.

            string startAnnotation = AnnotationHelpers.StartAnnotationPrefix + segmentId + AnnotationHelpers.StartAnnotationSuffix;
            // insert as the first bit of text for this segment.
            {
                // Only a leading text item is prefixed; any other first item gets a new text item
                // placed before it.
                TextMarkup text = segment.Count >= 1 ? segment[0] as TextMarkup : null;
                if (text != null)
                {
                    // Note need to watch out for InlineTag - we want to add identifiers to it
                    // but that is too complex for our preview so ignore for now.
                    text.Text = startAnnotation + text.Text;
                }
                else
                {
                    // Parent is set so the inserted text belongs to this segment like the existing
                    // items.
                    segment.Insert(0, new TextMarkup
                    {
                        Text = startAnnotation,
                        Parent = segment
                    });
                }
            }

            // append as the last bit of text for this segment.
            {
                // Runs after the start marker is added, so a segment that was empty now holds one
                // text item and receives both markers in it.
                TextMarkup lastMsgData = segment.Count >= 1 ? segment[segment.Count - 1] as TextMarkup : null;
                if (lastMsgData != null)
                {
                    // Note need to watch out for InlineTag - we want to add identifiers to it
                    // but that is too complex for our preview so ignore for now.
                    lastMsgData.Text = lastMsgData.Text + AnnotationHelpers.EndAnnotation;
                }
                else
                {
                    // Unlike the start marker, this added item gets no Parent.
                    segment.Add(new TextMarkup
                    {
                        Text = AnnotationHelpers.EndAnnotation
                    });
                }
            }
        }
    }
}
