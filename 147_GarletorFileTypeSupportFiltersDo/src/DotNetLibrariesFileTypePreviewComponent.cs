using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries
{
    /// <summary>
    /// A <see cref="IFileTypePreviewComponent"/> that can be used to be able to preview the output of the <see cref="DotNetLibrariesBcmSegmentAnnotator"/>.
    /// </summary>
    ///<inheritdoc cref="IFileTypePreviewComponent"/>
    internal class DotNetLibrariesFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        /// <summary>
        /// Must equal the id returned by GetFileTypePreviewComponentIds and checked in
        /// BuildFileTypePreviewComponent.
        /// </summary>
        internal const string Id = "DotNetLibrariesFileTypePreviewComponent";

        /// <inheritdoc cref="IFileTypePreviewComponent.FileTypePreviewComponentId"/>
        public override string FileTypePreviewComponentId => Id;

        /// <inheritdoc cref="IFileTypePreviewComponent.ComponentBuilderId"/>
        public override string ComponentBuilderId => ".NetLibraries v 1.0.0.0";

        /// <inheritdoc cref="IFileTypePreviewComponent.TargetGeneratorId"/>
        public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

        /// <inheritdoc cref="IFileTypePreviewComponent.GetAnnotator"/>
        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            return new DotNetLibrariesBcmSegmentAnnotator();
        }
    }
}
