namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview shown in a control in the program.
    /// </summary>
    public interface IControlPreviewType : IPreviewType
    {
        PreviewControlId SingleFilePreviewControlId { get; set; }

        PreviewControlId SourceAndTargetPreviewControlId { get; set; }
    }
}
