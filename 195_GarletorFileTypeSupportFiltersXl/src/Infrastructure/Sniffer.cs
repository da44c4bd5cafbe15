/*
 * Sniff extracts the XLIFF path through the output adapter, detects its encoding and opens it with
 * that codepage. It then checks that the root is an xliff element, runs the version and namespace
 * checks, and reads the languages of the first file element. Each early exit returns a SniffInfo
 * with IsSupported false. An XliffException from the checks is reported as an error, while
 * malformed XML simply ends as unsupported. Support, encoding and the byte order mark flag are set
 * only after the reader is closed.
 */
using System;
using System.Linq;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Exceptions;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Takes a well-formed XLIFF 1.x document (after the output adapter has found it, e.g. inside a
    /// package) and reports its encoding and the languages of its first file element. An XLIFF 2
    /// document, and one of the program's own bilingual files, are refused with the reason.
    /// </summary>
    internal class Sniffer : INativeFileSniffer
    {
        protected readonly IFileService FileService;
        protected readonly IOutputAdapter OutputAdapter;

        public Sniffer(IFileService fileService, IOutputAdapter outputAdapter)
        {
            FileService = fileService;
            OutputAdapter = outputAdapter;
        }

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo();
            if (!FileService.Exists(nativeFilePath))
            {
                return sniffInfo;
            }

            try
            {
                // The later steps work on the path the adapter returns, not on the native path;
                // null or a missing file means unsupported.
                var xliffPath = OutputAdapter.ExtractFile(nativeFilePath);
                if (xliffPath == null || !FileService.Exists(xliffPath))
                {
                    return sniffInfo;
                }

                var encoding = FileService.DetectEncoding(xliffPath, suggestedSourceLanguage, suggestedCodepage, out var hasUtf8Bom);
                using (var reader = FileService.Open(xliffPath, encoding.First))
                {
                    // Namespace handling makes LocalName and NamespaceURI split off the prefix,
                    // which the root and version checks compare; ignoring the DTD keeps a DOCTYPE
                    // from stopping the read.
                    reader.Namespaces = true;
                    reader.DtdProcessing = DtdProcessing.Ignore;
                    // MoveToContent skips the declaration, comments and whitespace; the root must
                    // have the local name xliff, in any namespace.
                    if (reader.MoveToContent() != XmlNodeType.Element || !"xliff".Equals(reader.LocalName, StringComparison.Ordinal))
                    {
                        return sniffInfo;
                    }

                    ValidateXliffVersion(reader);
                    ValidateGarletorXliffNamespace(reader);
                    ReadLanguages(reader, sniffInfo);
                }

                sniffInfo.IsSupported = true;
                sniffInfo.DetectedEncoding = encoding;
                // Convert.ToString of a bool gives "True" or "False".
                sniffInfo.SetMetaData("HasUtf8Bom", Convert.ToString(hasUtf8Bom));
            }
            catch (XliffException exception)
            {
                messageReporter?.ReportMessage(this, nativeFilePath, ErrorLevel.Error, exception.Message, new NativeTextLocation(1, 0), null);
            }
            catch (XmlException)
            {
            }

            return sniffInfo;
        }

        /// <summary>
        /// XLIFF 2 is another file type: its namespace or version 2 are refused.
        /// </summary>
        protected virtual void ValidateXliffVersion(XmlTextReader reader)
        {
            var version = reader.GetAttribute("version");
            // Either test refuses: version="2.1" is refused in any namespace, while "1.2" passes
            // unless the root is in the XLIFF 2.0 namespace.
            if (Constants.Xliff_2_0_Namespace.Equals(reader.NamespaceURI, StringComparison.Ordinal) || (version != null && version.StartsWith("2", StringComparison.Ordinal)))
            {
                throw new XliffException(StringResources.Sniffer_Xliff_Version_2_Not_Supported);
            }
        }

        /// <summary>
        /// A document that declares the program's own prefix is one of its bilingual files, which
        /// their own file type reads.
        /// </summary>
        protected virtual void ValidateGarletorXliffNamespace(XmlTextReader reader)
        {
            // The dictionary is keyed by prefix, so this matches the prefix name whatever URI it
            // is bound to; ExcludeXml leaves out the built-in xml prefix.
            if (reader.GetNamespacesInScope(XmlNamespaceScope.ExcludeXml).ContainsKey(Constants.GARLETOR_NAMESPACE))
            {
                throw new XliffException(StringResources.GARLETOR_Xliff_Process_Exception);
            }
        }

        private static void ReadLanguages(XmlTextReader reader, SniffInfo sniffInfo)
        {
            // Reads forward from the root; with no file element the languages stay unset, yet the
            // file still counts as supported.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element || !Constants.CONTAINER_FILE.Equals(reader.LocalName, StringComparison.Ordinal))
                {
                    continue;
                }

                sniffInfo.DetectedSourceLanguage = DetectedLanguage(reader.GetAttribute(Constants.ATTR_SOURCE_LANGUAGE));
                sniffInfo.DetectedTargetLanguage = DetectedLanguage(reader.GetAttribute(Constants.ATTR_TARGET_LANGUAGE));
                return;
            }
        }

        private static Pair<Language, DetectionLevel> DetectedLanguage(string isoAbbreviation)
        {
            // A missing or empty attribute gives the Unknown level with no language; any other
            // value is taken as Certain, unchecked.
            return string.IsNullOrEmpty(isoAbbreviation)
                ? new Pair<Language, DetectionLevel>(null, DetectionLevel.Unknown)
                : new Pair<Language, DetectionLevel>(new Language(isoAbbreviation), DetectionLevel.Certain);
        }
    }
}
