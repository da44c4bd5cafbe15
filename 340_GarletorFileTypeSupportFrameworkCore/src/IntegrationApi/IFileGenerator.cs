using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Writes bilingual content out: its bilingual processors, its writer (bilingual, or native with processors) and its post-tweakers.
    /// </summary>
    public interface IFileGenerator : IAbstractGenerator, IBilingualProcessorContainer, IFileTweakerContainer
    {
        IBilingualWriter BilingualWriter { get; set; }

        /// <summary>
        /// The native generator, when the file type writes native files; else null.
        /// </summary>
        INativeGenerator NativeGenerator { get; }
    }
}
