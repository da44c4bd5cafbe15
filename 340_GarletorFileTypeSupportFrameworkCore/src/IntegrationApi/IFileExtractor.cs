using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Reads a file into bilingual content: its pre-tweakers, its parser (bilingual, or native with processors) and its bilingual processors.
    /// </summary>
    public interface IFileExtractor : IBilingualProcessorContainer, IFileTweakerContainer
    {
        IBilingualParser BilingualParser { get; set; }

        /// <summary>
        /// The native extractor, when the file type parses native files; else null.
        /// </summary>
        INativeExtractor NativeExtractor { get; }

        IFileTypeComponentBuilder ComponentBuilder { get; set; }

        /// <summary>
        /// How the file the extractor reads is converted.
        /// </summary>
        IPersistentFileConversionProperties FileConversionProperties { get; }
    }
}
