using System;
using System.IO;
using System.Xml.Serialization;

namespace Drarovex.Terminology.API
{
    /// <summary>
    /// Class to store termbase settings
    /// </summary>
    public class TermbaseSettings
    {
        private static readonly string TerminologyProviderUriScheme = "sdltb.";
        private static readonly string TerminologyProviderPathSeparator = @"\%\";
        private static readonly string TerminologyProviderLocalFileUriScheme = "file://";
        private static readonly string TerminologyProviderHttpHeader = "http";
        private static readonly string TerminologyProviderHttpUriScheme = "http://";

        /// <summary>
        /// Termbase path. Can be Uri or file path
        /// </summary>
        /// <value>
        /// Termbase path or Uri address
        /// </value>
        public String Path { get; set; }

        /// <summary>
        /// Termbase open/closed state
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is open; otherwise, <c>false</c>.
        /// </value>
        public bool IsOpen { get; set; }

        /// <summary>
        /// Filter
        /// </summary>
        /// <value>
        /// Filter Uid
        /// </value>
        public int Filter { get; set; }

        /// <summary>
        /// Filter highlighting enable/disable
        /// </summary>
        /// <value>
        ///   <c>true</c> if [filter highlight]; otherwise, <c>false</c>.
        /// </value>
        public bool FilterHighlight { get; set; }

        /// <summary>
        /// Layout for this termbase
        /// </summary>
        /// <value>
        /// Layout
        /// </value>
        public int Layout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is local file.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is local; otherwise, <c>false</c>.
        /// </value>
        public bool Local { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom termbase.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is custom termbase; otherwise, <c>false</c>.
        /// </value>
        public bool IsCustom { get; set; }

        /// <summary>
        /// Serializes the current instance to an XML string.
        /// </summary>
        /// <returns>An XML string representing the current instance.</returns>
        public string ToXml()
        {
            var serializer = new XmlSerializer(GetType());

            // The StringWriter holds the whole XML in memory; ToString returns everything written
            // by Serialize.
            var sw = new StringWriter();
            serializer.Serialize(sw, this);

            return sw.ToString();
        }

        /// <summary>
        /// Deserializes an XML string into a TermbaseSettings object.
        /// </summary>
        /// <param name="xml">The XML string to deserialize.</param>
        /// <returns>A TermbaseSettings object.</returns>
        public static TermbaseSettings FromXml(string xml)
        {
            // Deserialize returns an object, so the cast fails if the root element does not match
            // TermbaseSettings.
            var serializer = new XmlSerializer(typeof(TermbaseSettings));

            var sr = new StringReader(xml);
            var result = serializer.Deserialize(sr);
            return (TermbaseSettings)result;
        }

        /// <summary>
        /// Creates the terminology provider <see cref="T:System.Uri" />.
        /// </summary>
        /// <returns>The terminology provider <see cref="T:System.Uri" />.</returns>
        public Uri GetProviderUri()
        {
            // A path that already carries the "sdltb." prefix is used as it stands, so this check
            // must come before the custom, local and server branches.
            if (Path.StartsWith(TerminologyProviderUriScheme))
            {
                return new Uri(Path);
            }

            if (IsCustom)
            {
                // A custom path is stored as "<provider uri>\%\<name>" by CreatePath, so cutting
                // at the last separator leaves the provider address. With no separator LastIndexOf
                // returns -1 and Substring throws.
                return new Uri(Path.Substring(0, Path.LastIndexOf(TerminologyProviderPathSeparator, StringComparison.Ordinal)));
            }

            if (Local)
            {
                var termbaseUri = new Uri(Path);
                if (!termbaseUri.IsUnc)
                {
                    return new Uri(TerminologyProviderUriScheme + TerminologyProviderLocalFileUriScheme + termbaseUri.AbsolutePath);
                }

                return new Uri(TerminologyProviderUriScheme + termbaseUri.AbsoluteUri);
            }

            if (!Path.StartsWith(TerminologyProviderHttpHeader))
            {
                return new Uri(
                    TerminologyProviderUriScheme + TerminologyProviderHttpUriScheme +
                    Path.Substring(0, Path.LastIndexOf(TerminologyProviderPathSeparator, StringComparison.Ordinal)));
            }

            // A path that already starts with "http" keeps its full text, including any "\%\name"
            // suffix.
            return new Uri(TerminologyProviderUriScheme + Path);
        }

        /// <summary>
        /// Gets the termbase unqualified URI.
        /// </summary>
        /// <returns></returns>
        public Uri GetProviderUnqualifiedUri()
        {
            return GetProviderUnqualifiedUri(GetProviderUri());
        }

        /// <summary>
        /// Gets the termbase unqualified URI.
        /// </summary>
        /// <returns></returns>
        public static Uri GetProviderUnqualifiedUri(Uri uri)
        {
            var origninalUri = RemoveTerminologyProviderUriScheme(uri).OriginalString;
            return new Uri(RemoveTermbaseName(origninalUri));
        }

        /// <summary>
        /// Gets the termbase provider URI without the termbase name at the end.
        /// </summary>
        /// <param name="uri">The terminology uri that that contains it.</param>
        /// <returns></returns>
        public static Uri GetProviderUriWithoutTermbaseName(Uri uri)
        {
            return new Uri(RemoveTermbaseName(uri.OriginalString));
        }

        /// <summary>
        /// Removes the name of the termbase.
        /// </summary>
        /// <param name="origninalUri">The origninal URI.</param>
        /// <returns></returns>
        private static string RemoveTermbaseName(string origninalUri)
        {
            var lastIndexOf = origninalUri.LastIndexOf(TerminologyProviderPathSeparator, StringComparison.Ordinal);

            // With no separator the string is returned unchanged, so the call is harmless on
            // addresses that carry no name.
            return lastIndexOf >= 0 ? origninalUri.Substring(0, lastIndexOf) : origninalUri;
        }

        /// <summary>
        /// Removes the terminology provider URI scheme.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <returns></returns>
        public static Uri RemoveTerminologyProviderUriScheme(Uri uri)
        {
            // Replace removes every occurrence of "sdltb.", not only the leading one, so the same
            // text inside the address is removed too.
            var trimmed = uri.OriginalString.Replace(TerminologyProviderUriScheme, string.Empty).Trim();
            return new Uri(trimmed);
        }

        /// <summary>
        /// Gets the termbase identifier.
        /// </summary>
        /// <returns></returns>
        public string GetId()
        {
            // A plain local termbase is identified by its whole path. Custom and server paths
            // carry the name after the last separator.
            if (Local && !IsCustom)
            {
                return Path;
            }

            var lastIndexOf = Path.LastIndexOf(TerminologyProviderPathSeparator, StringComparison.Ordinal);
            if (lastIndexOf < 0)
            {
                return Path;
            }

            // The separator @"\%\" is three characters long, so the name starts at lastIndexOf +
            // 3. For "srv/tb\%\Main" the index is 6 and the result is "Main".
            return Path.Substring(lastIndexOf + 3, Path.Length - lastIndexOf - 3);
        }

        /// <summary>
        /// Sets the path from a URI and a name.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="name">The name.</param>
        public void CreatePath(Uri uri, string name)
        {
            if (IsCustom)
            {
                // The name is joined with the separator so that GetId and GetProviderUri can later
                // split it off again at the last occurrence.
                Path = $"{uri}{TerminologyProviderPathSeparator}{name}";
            }
            else if (Local)
            {
                // The local path is rebuilt from the unqualified URI: the scheme prefix and any
                // trailing name are stripped, and the name argument is not used.
                var termbaseUri = GetProviderUnqualifiedUri(uri);

                Path = termbaseUri.LocalPath;
            }
            else
            {
                Path = $"{uri}{TerminologyProviderPathSeparator}{name}";
            }
        }
    }
}
