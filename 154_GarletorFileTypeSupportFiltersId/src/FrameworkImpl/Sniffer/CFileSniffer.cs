/*
 * Reports a file as supported when it opens as a ZIP archive and either its mimetype entry's
 * trimmed text equals the IDML package type exactly, or it has no mimetype entry but holds
 * designmap.xml. A ZIP or I/O failure means unsupported.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Sniffer
{
    /// <summary>
    /// Takes a file that is an IDML package: a ZIP archive whose "mimetype" entry names the IDML package type, or,
    /// where it has no such entry, that holds a document map (designmap.xml).
    /// </summary>
    public class CFileSniffer : INativeFileSniffer
    {
        public const string IdmlMimeType = "application/vnd.adobe.indesign-idml-package";
        private const string MimeTypeEntry = "mimetype";
        private const string DocumentMapEntry = "designmap.xml";

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            return new SniffInfo { IsSupported = IsIdmlPackage(nativeFilePath) };
        }

        private static bool IsIdmlPackage(string path)
        {
            try
            {
                using (var archive = new ZipFile(path))
                {
                    var mimeType = archive.GetEntry(MimeTypeEntry);
                    if (mimeType == null)
                    {
                        // Without a mimetype entry, a document map entry alone is enough to accept
                        // the file.
                        return archive.GetEntry(DocumentMapEntry) != null;
                    }
                    using (var reader = new StreamReader(archive.GetInputStream(mimeType), Encoding.ASCII))
                    {
                        // Read as ASCII and trimmed, so a trailing newline still matches, while
                        // case must match exactly.
                        return string.Equals(reader.ReadToEnd().Trim(), IdmlMimeType, StringComparison.Ordinal);
                    }
                }
            }
            catch (ZipException)
            {
                // A file that is not a ZIP archive counts as unsupported rather than raising an
                // error.
                return false;
            }
            catch (IOException)
            {
                // An unreadable file is likewise reported as unsupported.
                return false;
            }
        }
    }
}
