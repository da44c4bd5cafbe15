using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Reads the namespace declarations of a part's root element, and writes them.
    /// </summary>
    internal class XmlNamespaceService
    {
        private const string XmlnsName = "xmlns";

        /// <summary>
        /// The namespaces the element declares, each with its prefix (empty for the default
        /// namespace).
        /// </summary>
        public virtual IDictionary<string, string> ExtractNamespacesAndPrefixes(Entity entity)
        {
            var namespacesAndPrefixes = new Dictionary<string, string>();
            if (entity == null)
            {
                return namespacesAndPrefixes;
            }

            foreach (var attribute in entity.Attributes.Where(attribute => attribute.IsNamespaceDeclaration))
            {
                var prefix = attribute.Name == XmlnsName ? string.Empty : attribute.LocalName;
                if (!namespacesAndPrefixes.ContainsKey(attribute.Value))
                {
                    namespacesAndPrefixes.Add(attribute.Value, prefix);
                }
            }

            return namespacesAndPrefixes;
        }

        /// <summary>
        /// The declaration of a namespace under a prefix (the default namespace for an empty one).
        /// </summary>
        public virtual Attribute BuildNamespaceAttribute(string prefix, string xmlNamespace)
        {
            return new Attribute(string.IsNullOrEmpty(prefix) ? XmlnsName : XmlnsName + ":" + prefix, xmlNamespace);
        }

        /// <summary>
        /// An empty tag of the element's name that carries only its namespace declarations, to keep
        /// in metadata; null when it declares none.
        /// </summary>
        public virtual string BuildXmlNamespacesAndPrefixesMetaValue(Entity entity)
        {
            var declarations = entity.Attributes.Where(attribute => attribute.IsNamespaceDeclaration).ToList();
            if (declarations.Count == 0)
            {
                return null;
            }

            var tagBuilder = new XmlTagBuilder().EmptyTag(entity.Name);
            foreach (var declaration in declarations)
            {
                tagBuilder.AddAttribute(declaration.Name, declaration.Value);
            }

            return tagBuilder.Build();
        }
    }
}
