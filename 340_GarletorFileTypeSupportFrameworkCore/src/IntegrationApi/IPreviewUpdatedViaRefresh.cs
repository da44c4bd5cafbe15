namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview that is updated by writing its file again: told before and after, and where the file is.
    /// </summary>
    public interface IPreviewUpdatedViaRefresh
    {
        TempFileManager TargetFilePath { get; set; }

        void BeforeFileRefresh();

        void AfterFileRefresh();
    }
}
