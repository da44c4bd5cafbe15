using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser
{
    /// <summary>
    /// What every node processor shares; on its own it takes nothing from a node, so a node
    /// handed to it is only stepped over.
    /// </summary>
    public class AbstractNodeProcessor : INodeProcessor
    {
        public IPropertiesFactory PropertiesFactory { get; set; }

        public IDocumentItemFactory DocumentItemFactory { get; set; }

        public ParserSettings Settings { get; set; }

        public ParserContext Context { get; set; }

        public bool IsNextNodeRead { get; protected set; }

        public HashSet<string> WarningMessages { get; set; }

        public virtual int Process(XmlReader reader)
        {
            return 0;
        }

        public virtual IAbstractMarkupData GetNodeData(XmlReader reader)
        {
            return null;
        }
    }
}
