// Stand-in for the BAML decompiler's type system: the assembly whose BAML is read and the resolver of its references.
using ICSharpCode.Decompiler.Metadata;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.BamlResourceEntryNode
{
    public class BamlDecompilerTypeSystem
    {
        public BamlDecompilerTypeSystem(PEFile mainModule, IAssemblyResolver assemblyResolver)
        {
            MainModule = mainModule;
            AssemblyResolver = assemblyResolver;
        }

        public PEFile MainModule { get; }

        public IAssemblyResolver AssemblyResolver { get; }
    }
}
