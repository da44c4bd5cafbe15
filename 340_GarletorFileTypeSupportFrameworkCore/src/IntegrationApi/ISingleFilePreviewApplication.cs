namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// An outside application that shows one preview file.
    /// </summary>
    public interface ISingleFilePreviewApplication : IAbstractPreviewApplication
    {
        TempFileManager PreviewFile { get; set; }
    }
}
