using System;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles
{
    /// <summary>
    /// Implementation of IPreviewTransformationComponent for the Subtitle file type.
    /// </summary>
    public class SubtitlesPreviewTransformationComponent : IPreviewTransformationComponent
    {
        // get the implementation object for this preview transformation component
        private readonly SubtitlesFileTypePreviewComponent _implementation =
            new SubtitlesFileTypePreviewComponent();

        #region Implementation of IPreviewTransformationComponentBase
        /// <summary>
        /// Indicates the component's builder ID.
        /// </summary>
        public string ComponentBuilderId
        {
            // Forwarded rather than stored here, so the builder id always matches the wrapped
            // preview component's own value.
            get { return _implementation.ComponentBuilderId; }
        }
        #endregion

        #region Implementation of IPreviewAnnotationProcessor
        public string AnnotationProcessorId
        {
            // Both processor ids return the same full type name, so this one class is registered
            // as annotation processor and transformation processor under a single id; changing one
            // string without the other splits that identity.
            get { return "Garletor.FileTypeSupport.Filters.Subtitles.SubtitlesPreviewTransformationComponent"; }
        }

        public string TransformationProcessorId
        {
            get { return "Garletor.FileTypeSupport.Filters.Subtitles.SubtitlesPreviewTransformationComponent"; }
        }

        /// <summary>
        /// Returns the <see cref="Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId"/> of the implementation object.
        /// </summary>
        public GeneratorId TargetGeneratorId
        {
            // The target generator comes from the wrapped component, keeping the generator this
            // class reports in step with what Transform produces.
            get { return _implementation.TargetGeneratorId; }
        }


        /// <summary>
        /// Annotates the given document using the implementation object.
        /// </summary>
        /// <param name="bcmDocument"></param>
        public void Annotate(Garletor.Core.Bcm.BcmModel.Document bcmDocument)
        {
            _implementation.Annotate(bcmDocument);
        }
        #endregion

        #region Implementation of IPreviewTransformationComponent
        /// <summary>
        /// Transforms the input file into the target file using the implementation object.
        /// </summary>
        /// <param name="inputFilePath"></param>
        /// <param name="targetFilePath"></param>
        public void Transform(String inputFilePath, String targetFilePath)
        {
            // Both paths pass through unchanged; any checks on them happen in the wrapped
            // component.
            _implementation.Transform(inputFilePath, targetFilePath);
        }
        #endregion
    }
}
