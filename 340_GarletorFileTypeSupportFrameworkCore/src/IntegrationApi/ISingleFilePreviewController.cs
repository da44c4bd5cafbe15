namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview controller that shows one file.
    /// </summary>
    public interface ISingleFilePreviewController : IAbstractPreviewController
    {
        TempFileManager PreviewFile { get; set; }
    }
}
