using System.Reflection.PortableExecutable;
using ICSharpCode.Decompiler.Metadata;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser
{
    internal static class PEReaderExtensions
    {
        /// <summary>
        /// The target framework id of the assembly the reader reads (from its TargetFrameworkAttribute), which the
        /// decompiler's resolver needs to find the assemblies it references.
        /// </summary>
        public static string DetectTargetFrameworkId(this PEReader reader)
        {
            return new PEFile(string.Empty, reader).DetectTargetFrameworkId();
        }
    }
}
