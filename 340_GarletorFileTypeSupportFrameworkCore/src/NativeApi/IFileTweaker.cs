namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Changes a file before it is parsed or after it is written.
    /// </summary>
    public interface IFileTweaker
    {
        /// <summary>
        /// False to skip the tweaker.
        /// </summary>
        bool Enabled { get; set; }
    }
}
