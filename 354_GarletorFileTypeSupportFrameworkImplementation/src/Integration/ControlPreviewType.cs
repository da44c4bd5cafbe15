using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// A preview in a control inside the program, of the file the generator writes.
    /// </summary>
    public class ControlPreviewType : IControlPreviewType
    {
        public GeneratorId TargetGeneratorId { get; set; }

        public PreviewControlId SingleFilePreviewControlId { get; set; }

        public PreviewControlId SourceAndTargetPreviewControlId { get; set; }
    }
}
