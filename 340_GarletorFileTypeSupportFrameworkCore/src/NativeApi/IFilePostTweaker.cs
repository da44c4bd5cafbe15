namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Changes the output file after it is written.
    /// </summary>
    public interface IFilePostTweaker : IFileTweaker
    {
        /// <summary>
        /// True when the output encoding must be a valid one before the tweaker runs.
        /// </summary>
        bool RequireValidEncoding { get; set; }

        void TweakFilePostWriting(INativeOutputFileProperties outputFileProperties);
    }
}
