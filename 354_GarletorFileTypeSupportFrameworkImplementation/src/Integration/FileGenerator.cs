using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// What writes one file: the bilingual processors its content passes through, its writer (a bilingual writer, or
    /// a native generator standing as one) and the post-tweakers run on the file written.
    /// </summary>
    public class FileGenerator : AbstractBilingualProcessorContainer, IFileGenerator
    {
        private readonly List<IFileTweaker> _fileTweakers = new List<IFileTweaker>();

        public FileGenerator()
        {
        }

        public FileGenerator(IBilingualWriter writer)
        {
            BilingualWriter = writer;
        }

        /// <summary>
        /// A generator of native files: the native generator is its writer.
        /// </summary>
        public FileGenerator(NativeGenerator nativeGenerator)
        {
            BilingualWriter = nativeGenerator;
        }

        public IBilingualWriter BilingualWriter { get; set; }

        public INativeGenerator NativeGenerator => BilingualWriter as INativeGenerator;

        public IList<IFileTweaker> FileTweakers => _fileTweakers;

        public void AddFileTweaker(IFileTweaker tweaker) => _fileTweakers.Add(tweaker);

        public void InsertFileTweaker(int index, IFileTweaker tweaker) => _fileTweakers.Insert(index, tweaker);

        public void RemoveFileTweaker(IFileTweaker tweaker) => _fileTweakers.Remove(tweaker);
    }
}
