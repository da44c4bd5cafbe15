namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Changes the input file before it is parsed (e.g. converts it to a format the parser reads).
    /// </summary>
    public interface IFilePreTweaker : IFileTweaker
    {
        void TweakFilePreParsing(IPersistentFileConversionProperties properties, INativeTextLocationMessageReporter messageReporter);
    }
}
