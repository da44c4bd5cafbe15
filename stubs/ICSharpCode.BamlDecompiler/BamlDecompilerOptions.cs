// Stand-in for the BAML decompiler's options.
namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.BamlResourceEntryNode
{
    public class BamlDecompilerOptions
    {
        public bool GenerateXmlnsAttributes { get; set; }
    }
}
