namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// The instance form of FileSerializer that the preview tweakers use.
    /// </summary>
    public class FileStringConverter
    {
        public DeserializeFileInfo DeserializeFile(string serializedFile)
        {
            return FileSerializer.DeserializeFile(serializedFile);
        }
    }
}
