/*
 * Describes a preview component for Java resource files that produces previews from serialized BCM
 * content. It reports a fixed component ID, a builder name and the "BcmBasedPreview" generator as
 * its target. It supplies the annotator that marks where each segment starts and ends.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.JavaResource.Preview;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    class JavaResourceFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        public const string Id = "JavaResourceFileTypePreviewComponent";

        public override string FileTypePreviewComponentId
        {
            get
            {
                return Id;
            }
        }

        public override string ComponentBuilderId
        {
            get
            {
                return "Java Resources v 2.0.0.0";
            }
        }


        public override GeneratorId TargetGeneratorId
        {
            get
            {
                return new GeneratorId("BcmBasedPreview");
            }
        }

        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            // A new annotator is created on every call, so no annotation state is shared between
            // calls.
            return new JavaBcmSegmentAnnotator();
        }
    }
}
