using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter
{
    /// <summary>
    /// One declaration of a DTD. An element lists the names its content model allows in Children
    /// (with "#PCDATA" for text) and its attribute names in Attributes; an entity has its value as
    /// its only attribute.
    /// </summary>
    public class DtdNode
    {
        public DtdNode(DtdNodeType type, string name)
        {
            Type = type;
            Name = name;
            Children = new List<string>();
            Attributes = new List<string>();
        }

        public DtdNodeType Type { get; }

        public string Name { get; }

        public List<string> Children { get; }

        public List<string> Attributes { get; }
    }
}
