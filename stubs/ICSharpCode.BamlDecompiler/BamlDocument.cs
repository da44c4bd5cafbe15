// Stand-in for the BAML decompiler's BamlDocument: the records of a BAML stream. The stand-in reads none.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.Baml
{
    public class BamlDocument : List<BamlNode>
    {
    }
}
