/*
 * Wraps a BAML node as one element of a tree: it keeps the source node, the XAML produced for it,
 * a settable parent link, and a child list that is never null and that callers add to.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.Baml;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler
{
    internal class BamlElement
    {
        public BamlNode Node { get; }
        public XamlNode Xaml { get; set; }
        public BamlElement Parent { get; set; }
        public IList<BamlElement> Children { get; }

        public BamlElement(BamlNode node)
        {
            Node = node;
            Children = new List<BamlElement>();
        }
    }
}
