// Stand-in for the BAML decompiler's XamlDecompiler: it turns a BAML document back into XAML. Without the library no
// document can be read, and none can be turned back.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.Baml;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.BamlResourceEntryNode;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler
{
    public class XamlDecompiler
    {
        public XDocument Decompile(BamlDecompilerTypeSystem typeSystem, BamlDocument document, CancellationToken token,
            BamlDecompilerOptions bamlDecompilerOptions, List<string> assemblyReferences)
        {
            throw new NotSupportedException("The BAML decompiler is not available: compiled WPF pages can't be turned into XAML.");
        }
    }
}
