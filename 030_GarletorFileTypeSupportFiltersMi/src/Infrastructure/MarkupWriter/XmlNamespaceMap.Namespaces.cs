using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter
{
    internal partial class XmlNamespaceMap
    {
        /// <summary>
        /// Every mapped namespace that is one of the accepted ones, in the map's order.
        /// </summary>
        private List<string> GetExistingNamespaces(IEnumerable<string> acceptedNamespaces)
        {
            return _namespacePrefixMap.Keys.Where(acceptedNamespaces.Contains).ToList();
        }
    }
}
