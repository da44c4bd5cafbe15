// Stand-in for the BAML decompiler's BamlNode: one node of the tree of BAML records.
namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.Baml
{
    public abstract class BamlNode
    {
        public BamlNode Parent { get; set; }
    }
}
