using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// What reads one file: its pre-tweakers, its parser (a bilingual parser, or a native extractor standing as one)
    /// and the bilingual processors its content passes through; with how the file is converted.
    /// </summary>
    public class FileExtractor : AbstractBilingualProcessorContainer, IFileExtractor
    {
        private readonly List<IFileTweaker> _fileTweakers = new List<IFileTweaker>();

        public FileExtractor()
        {
        }

        public FileExtractor(IBilingualParser parser)
        {
            BilingualParser = parser;
        }

        /// <summary>
        /// An extractor of native files: the native extractor is its parser.
        /// </summary>
        public FileExtractor(NativeExtractor nativeExtractor)
        {
            BilingualParser = nativeExtractor;
        }

        public IBilingualParser BilingualParser { get; set; }

        public INativeExtractor NativeExtractor => BilingualParser as INativeExtractor;

        public IFileTypeComponentBuilder ComponentBuilder { get; set; }

        public IPersistentFileConversionProperties FileConversionProperties { get; set; } = new PersistentFileConversionProperties();

        public IList<IFileTweaker> FileTweakers => _fileTweakers;

        public void AddFileTweaker(IFileTweaker tweaker) => _fileTweakers.Add(tweaker);

        public void InsertFileTweaker(int index, IFileTweaker tweaker) => _fileTweakers.Insert(index, tweaker);

        public void RemoveFileTweaker(IFileTweaker tweaker) => _fileTweakers.Remove(tweaker);
    }
}
