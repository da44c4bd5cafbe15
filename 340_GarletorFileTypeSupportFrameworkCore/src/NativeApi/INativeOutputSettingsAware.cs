namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Proposes what its output file should be, and is told what it is.
    /// </summary>
    public interface INativeOutputSettingsAware
    {
        void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo);

        void SetOutputProperties(INativeOutputFileProperties properties);
    }
}
