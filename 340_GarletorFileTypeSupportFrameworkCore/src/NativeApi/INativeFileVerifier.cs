namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Checks a written native file.
    /// </summary>
    public interface INativeFileVerifier : INativeContentStreamMessageReporterAware
    {
        void Verify();
    }
}
