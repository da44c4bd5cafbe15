/*
 * Implements Annotate by walking the document's files and paragraph units and handing each unit to
 * the annotator from GetAnnotator. Subclasses choose the annotator by overriding GetAnnotator,
 * because Annotate itself is sealed.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
    public abstract class AbstractFileTypePreviewComponentForSerializedBcm : AbstractFileTypePreviewComponent,
        IPartialBcmAnnotationProvider
    {

        public sealed override void Annotate(Document bcm)
        {
            // One annotator serves the whole call. It is given the document first, then each file
            // before that file's paragraph units, so every unit is annotated with its own file set
            // as current.
            var annotator = GetAnnotator();
            annotator.SetCurrentDocument(bcm);
            foreach (var file in bcm.Files)
            {
                annotator.SetCurrentFile(file);
                foreach (var paragraphUnit in file.ParagraphUnits)
                {
                    annotator.AnnotateParagraphUnit(paragraphUnit);
                }
            }
        }

        public virtual IPartialBcmBasedSegmentAnnotator GetAnnotator() =>
            new Annotation.DummyBcmSegmentAnnotator();
    }
}
