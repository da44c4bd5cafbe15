/*
 * Base for preview components: subclasses must supply the component id and the target generator
 * id, and every other member has a default. The settings hooks and Annotate do nothing,
 * ComponentBuilderId is null, and Transform copies the input file to the output path unchanged.
 */
using System.IO;
using System.Xml.Xsl;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
    public abstract class AbstractFileTypePreviewComponent : IFileTypePreviewComponent
    {

        public abstract string FileTypePreviewComponentId { get; }

        public virtual string ComponentBuilderId => null;

        public virtual void InitializeSettings(Core.Settings.Implementation.Json.JsonSettingsBundle bundle,
            string fileTypeId, string previewTypeId)
        {
        }

        public virtual void SaveSettingsToBundle(
            Core.Settings.Implementation.Json.JsonSettingsBundle bundle, string previewTypeId)
        {
        }

        public abstract Framework.IntegrationApi.GeneratorId TargetGeneratorId { get; }


        public virtual void Annotate(Core.Bcm.BcmModel.Document bcm)
        {
        }

        /// <summary>
        /// Passing true to File.Copy overwrites an output file that already exists.
        /// </summary>
        public virtual void Transform(string inputFilePath, string outputFilePath) => File.Copy(inputFilePath, outputFilePath, true);
    }
}
