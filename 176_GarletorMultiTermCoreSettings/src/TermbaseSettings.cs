/*
 * Holds the saved options for one termbase and converts them to and from XML. It also converts
 * between the stored Path and a provider URI. Path is either a local file path or a provider URI,
 * then a separator, then a name. GetId and CreatePath split and rebuild that form. Equality
 * compares the serialized XML of both objects.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Garletor.MultiTerm.Core.Logging;
using log4net;

namespace Garletor.MultiTerm.Core.Settings
{
    public class TermbaseSettings
    {
        private static readonly ILog _Logger = GenericLogger.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);

        public string Path { get; set; } //Filepath (if local) or URN (if remote).
        public bool IsOpen { get; set; } //Is this term base open in a results pane?
        public string SourceLanguage { get; set; } //Source language name
        public string TargetLanguage { get; set; } //Target language name
        public int Filter { get; set; } //Results filter type.
        public bool FilterHighlight { get; set; } //Highlight the results filter.
        public string InputModel { get; set; } //Input Model to use for this Termbase
        public int Layout { get; set; } // Layout of results in results pane.
        public bool Local { get; set; } // created from a desktop termbase
        public bool IsCustom { get; set; } // created by a 3rd party terminology provider.

        public string ToXml()
        {
            // XmlSerializer writes the public read/write properties, so the static fields and the
            // logger are left out. GetType makes a subclass serialize as its runtime type.
            var Serializer = new XmlSerializer(GetType());
            //Serialize using a StringWriter.
            using (var writer = new StringWriter())
            {
                Serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "I'm not sure what is required here")]
        public static TermbaseSettings FromXml(string xml)
        {
            // Passing a null string makes StringReader throw ArgumentNullException, and malformed
            // XML makes Deserialize throw InvalidOperationException.
            var Serializer = new XmlSerializer(typeof(TermbaseSettings));
            //Deserialize using a StringReader.
            using (var reader = new StringReader(xml))
            {
                var DeSerializedObject = Serializer.Deserialize(reader);
                return (TermbaseSettings)DeSerializedObject;
            }
        }
        /// <summary>
        /// Cases are checked in order: already prefixed, custom, local, then remote. A custom
        /// termbase's path is treated as a URI first, so a custom local file still goes through the
        /// custom branch.
        /// </summary>
        public Uri GetProviderUri()
        {

            if (Path.StartsWith(TerminologyProviderUriScheme))
            {
                return new Uri(Path);
            }

            if (IsCustom)
            {
                var NewPath = Path.Substring(0, Path.LastIndexOf(TerminologyProviderPathSeparator, StringComparison.Ordinal));
               
                return new Uri(NewPath);
            }

            if (Local)
            {
                var newUri = new Uri(Path);
                if (!newUri.IsUnc)
                {
                    return new Uri(TerminologyProviderUriScheme + TerminologyProviderLocalFileUriScheme +
                                           (newUri.AbsolutePath));
                }
                return new Uri(TerminologyProviderUriScheme + (newUri.AbsoluteUri));
            }

            if (!Path.StartsWith(TerminologyProviderHttpHeader))
            {
                return new Uri(TerminologyProviderUriScheme + TerminologyProviderHttpUriScheme + Path.Substring(0, Path.LastIndexOf(TerminologyProviderPathSeparator, StringComparison.Ordinal)));
            }

            return new Uri(TerminologyProviderUriScheme + Path);
        }

        public Uri GetProviderUnqualifiedUri()
        {
            return GetProviderUnqualifiedUri(GetProviderUri());
        }

        public static Uri GetProviderUnqualifiedUri(Uri uri)
        {
            // Replace removes every occurrence of the prefix, not just a leading one. Text from
            // the last separator on is cut only if a separator is present.
            var providerUri = uri.OriginalString.Replace(TerminologyProviderUriScheme, String.Empty).Trim();
            var indexOf = providerUri.LastIndexOf(TerminologyProviderPathSeparator, StringComparison.Ordinal);
            return new Uri(indexOf >= 0 ? providerUri.Substring(0, indexOf) : providerUri);
        }

        public string GetId()
        {
            if (Local && !IsCustom)
            {
                return Path;
            }

            var lastSlashIndex = Path.LastIndexOf(TerminologyProviderPathSeparator, StringComparison.Ordinal);
            if (lastSlashIndex < 0)
            {
                return Path;
            }
            return Path.Substring(lastSlashIndex + 3, Path.Length - lastSlashIndex - 3);
        }

        /// <summary>
        /// Builds the inverse of GetId. Custom and remote termbases get "uri\%\name". A local
        /// termbase ignores the name and stores the unqualified URI's LocalPath.
        /// </summary>
        public void CreatePath(Uri uri, string name)
        {
            if (IsCustom)
            {
                Path = $"{uri}{TerminologyProviderPathSeparator}{name}";
            } else if (Local)
            {
                var newUri = GetProviderUnqualifiedUri(uri);
                Path = newUri.LocalPath;
            } else
            {
                Path = $"{uri}{TerminologyProviderPathSeparator}{name}";
            }
        }
        public override bool Equals(object obj)
        {
            if (!(obj is TermbaseSettings))
            {
                // Object's reference comparison cannot match a different type or null, so this
                // returns false.
                return base.Equals(obj);
            }
            var localObj = (TermbaseSettings)obj;
            // Every serialized property takes part, and property order follows the serializer, so
            // two instances with equal values compare equal.
            return localObj.ToXml() == ToXml();
        }

        private static readonly string TerminologyProviderUriScheme = "sdltb.";
        /// <summary>
        /// The separator is the three characters backslash, percent, backslash. GetId's offset of 3
        /// depends on this length.
        /// </summary>
        private static readonly string TerminologyProviderPathSeparator = "\\%\\";
        private static readonly string TerminologyProviderLocalFileUriScheme = "file://";
        private static readonly string TerminologyProviderHttpHeader = "http";
        private static readonly string TerminologyProviderHttpUriScheme = "http://";
    }
}
