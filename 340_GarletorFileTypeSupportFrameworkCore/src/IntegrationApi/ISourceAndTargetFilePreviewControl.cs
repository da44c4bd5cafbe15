namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview control that shows a source and a target file side by side.
    /// </summary>
    public interface ISourceAndTargetFilePreviewControl : IAbstractPreviewControl
    {
        TempFileManager SourcePreviewFile { get; set; }

        TempFileManager TargetPreviewFile { get; set; }
    }
}
