namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview control that shows one file.
    /// </summary>
    public interface ISingleFilePreviewControl : IAbstractPreviewControl
    {
        TempFileManager PreviewFile { get; set; }
    }
}
