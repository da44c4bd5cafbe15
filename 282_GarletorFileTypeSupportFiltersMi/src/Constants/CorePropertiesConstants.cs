/*
 * Defines the qualified names of the package core properties handled here, together with their dc
 * and cp prefixes and namespace URIs. It also lists which properties are handled, and the metadata
 * keys that record a property's type, namespace and full tag.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class CorePropertiesConstants
    {
        public const string CoreProperties = "cp:coreProperties";
        public const string Title = "dc:title";
        public const string Subject = "dc:subject";
        public const string Creator = "dc:creator";
        public const string Keywords = "cp:keywords";
        public const string Description = "dc:description";

        /// <summary>
        /// Each prefix pairs with the URI above it: dc with DcNamespaceUrl and cp with
        /// CpNamespaceUrl.
        /// </summary>
        public const string DcNamespaceUrl = "http://purl.org/dc/elements/1.1/";
        public const string CpNamespaceUrl = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties";
        public const string DcNamespace = "dc";
        public const string CpNamespace = "cp";

        /// <summary>
        /// Five properties, in the order title, subject, creator, keywords, description; a core
        /// property not in this list is not included.
        /// </summary>
        public static readonly List<string> CorePropertiesList = new List<string> { Title, Subject, Creator, Keywords, Description };

        public const string CorePropertyType = "CorePropertyType";
        public const string CorePropertyNamespace = "CorePropertyNamespace";
        public const string CorePropertyFullTag = "CorePropertyFullTag";
    }
}
