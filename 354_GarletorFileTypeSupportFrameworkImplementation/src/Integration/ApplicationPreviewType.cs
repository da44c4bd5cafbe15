using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// A preview in an application outside the program, of the file the generator writes.
    /// </summary>
    public class ApplicationPreviewType : IApplicationPreviewType
    {
        public GeneratorId TargetGeneratorId { get; set; }

        public PreviewApplicationId SingleFilePreviewApplicationId { get; set; }

        public PreviewApplicationId SourceAndTargetPreviewApplicationId { get; set; }
    }
}
