using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
	public interface IFileTypePreviewComponent
    {
        /// <summary>
        /// Identifier for the file type preview
        /// </summary>
        string FileTypePreviewComponentId { get; }

        /// <summary>
        /// Instead of using this, check which component builders return this preview component.
        /// </summary>
        [System.Obsolete("Instead of using this, check which component builders return this preview component.")]
        string ComponentBuilderId { get; }

        GeneratorId TargetGeneratorId { get; }

        /// <summary>
        /// Settings are keyed by preview type id within the bundle.
        /// </summary>
        void InitializeSettings(JsonSettingsBundle bundle, string fileTypeId, string previewTypeId);
        void SaveSettingsToBundle(JsonSettingsBundle bundle, string previewTypeId);

        /// <summary>
        /// Annotation of the document model precedes Transform of the generated file.
        /// </summary>
        void Annotate(Document bcm);

        void Transform(string inputFilePath, string outputFilePath);
    }
}
