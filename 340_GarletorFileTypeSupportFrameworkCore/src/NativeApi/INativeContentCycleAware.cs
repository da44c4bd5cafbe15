using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Told when the content of a file starts and ends.
    /// </summary>
    public interface INativeContentCycleAware
    {
        void SetFileProperties(IFileProperties properties);

        void StartOfInput();

        void EndOfInput();
    }
}
