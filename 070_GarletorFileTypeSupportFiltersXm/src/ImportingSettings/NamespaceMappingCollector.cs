/*
 * Gathers prefix-to-namespace mappings from the elements it is given into one
 * XmlNamespaceSettings, which CollectedMappings exposes as the same live object. The element
 * overload invents a prefix from the shared generator for default-namespace elements. It passes
 * prefixed ones to the string overload, which can also be called directly. There the first prefix
 * seen for a URI wins, and a prefix already bound to another URI is replaced by a generated one,
 * so each URI ends up mapped at most once.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings
{
    public class NamespaceMappingCollector
    {
        private readonly NamespacePrefixGenerator _prefixGenerator;

        private readonly XmlNamespaceSettings _xmlNamespaceSettings;

        public NamespaceMappingCollector(NamespacePrefixGenerator prefixGenerator)
        {
            _prefixGenerator = prefixGenerator;
            _xmlNamespaceSettings = new XmlNamespaceSettings();
        }

        public XmlNamespaceSettings CollectedMappings
        {
            get
            {
                return _xmlNamespaceSettings;
            }
        }

        public void UpdateNamespaceMapping(ElementNode elementNode)
        {
            var prefix = elementNode.Prefix;
            var @namespace = elementNode.NamespaceUri;
            if (string.IsNullOrEmpty(prefix) && string.IsNullOrEmpty(@namespace))
            {
                return;
            }
            // A default-namespace URI that is already mapped adds nothing, which keeps one prefix
            // per URI.
            if (IsDefaultNamespace(prefix) && !IsMapped(@namespace))
            {
                prefix = _prefixGenerator.GetNextPrefix();
                AddToSettings(@namespace, prefix);
            }
            else if(!IsDefaultNamespace(prefix))
            {
                UpdateNamespaceMapping(prefix, @namespace);
            }
        }

        public void UpdateNamespaceMapping(string prefix, string @namespace)
        {
            // Example: with a→urn:1 stored, (b, urn:1) returns here, (a, urn:1) returns at the
            // next check, and (a, urn:2) falls through and gets a generated prefix because a is
            // taken.
            if (NamespaceWasMappedWithOtherPrefix(prefix, @namespace))
            {
                return;
            }

            if (MappingWithSameNamespaceAndUriExists(prefix, @namespace))
            {
                return;
            }

            if (PrefixWasMappedWithOtherNamespace(prefix, @namespace))
            {
                prefix = _prefixGenerator.GetNextPrefix();
            }
            AddToSettings(@namespace, prefix);
        }

        private bool PrefixWasMappedWithOtherNamespace(string prefix, string @namespace)
        {
            return _xmlNamespaceSettings.Namespaces.Any(ns => ns.Prefix == prefix && ns.Uri != @namespace);
        }

        private bool NamespaceWasMappedWithOtherPrefix(string prefix, string @namespace)
        {
            return _xmlNamespaceSettings.Namespaces.Any(ns => ns.Uri == @namespace && ns.Prefix != prefix);
        }

        private bool MappingWithSameNamespaceAndUriExists(string prefix, string @namespace)
        {
            return _xmlNamespaceSettings.Namespaces.Any(ns => ns.Prefix == prefix && ns.Uri == @namespace);
        }

        private void AddToSettings(string @namespace, string prefix)
        {
            _xmlNamespaceSettings.Namespaces.Add(new XmlNamespace(prefix, @namespace));
        }

        private bool IsMapped(string @namespace)
        {
            return _xmlNamespaceSettings.Namespaces.Any(ns => ns.Uri == @namespace);
        }


        /// <summary>
        /// Null and empty both mean the element has no prefix, so its namespace is the default one.
        /// </summary>
        private bool IsDefaultNamespace(string prefix)
        {
            return string.IsNullOrEmpty(prefix);
        }
    }
}
