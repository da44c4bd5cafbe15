namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview controller that shows a source and a target file side by side.
    /// </summary>
    public interface ISourceAndTargetFilePreviewController : IAbstractPreviewController
    {
        TempFileManager SourcePreviewFile { get; set; }

        TempFileManager TargetPreviewFile { get; set; }
    }
}
