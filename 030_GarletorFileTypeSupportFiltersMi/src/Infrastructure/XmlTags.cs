namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// Formats of the pieces of XML tags the writers build by hand.
    /// </summary>
    internal static class XmlTags
    {
        public const string EndTagString = ">";
        public const string SlashString = "/";

        /// <summary>"&lt;/{0}&gt;"</summary>
        public const string EndTagFormat = "</{0}>";

        /// <summary>"&lt;{0}", left open so attributes can follow.</summary>
        public const string BeginTagFormat = "<{0}";

        /// <summary>{0}="{1}"</summary>
        public const string AttributeFormat = "{0}=\"{1}\"";

        /// <summary>"&lt;{0}/&gt;"</summary>
        public const string EmptyTagFormat = "<{0}/>";

        /// <summary>
        /// The qualified name of a local name in the namespace of the given prefix; without a prefix
        /// it is the local name.
        /// </summary>
        public static string BuildFullName(string localName, string namespacePrefix)
        {
            return string.IsNullOrEmpty(namespacePrefix) ? localName : namespacePrefix + ":" + localName;
        }
    }
}
