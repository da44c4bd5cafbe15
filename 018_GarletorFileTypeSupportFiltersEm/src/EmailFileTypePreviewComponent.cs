using Garletor.FileTypeSupport.Filters.Email.Common;
using Garletor.FileTypeSupport.Filters.Email.Preview;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Email
{
    /// <summary>
    /// Marks each segment of the BCM document; the preview writer then renders the message as HTML,
    /// and Transform turns that page into the preview: embedded script and style, no links, the
    /// marked segments as sig elements.
    /// </summary>
    internal class EmailFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        internal const string Id = "EmailFileTypePreviewComponent";

        public override string FileTypePreviewComponentId => Id;

        public override string ComponentBuilderId => Constants.FileTypeId;

        public override GeneratorId TargetGeneratorId => new GeneratorId("BcmBasedPreview");

        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            return new EmailBcmSegmentAnnotator();
        }

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            new HtmlPreviewTweaker().AlterHtmlDataObjModel(inputFilePath, outputFilePath, AssemblyNameAndVersionProvider.GetAsString());
        }
    }
}
