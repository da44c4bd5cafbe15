/*
 * Gathers file, encoding and zip operations behind one interface. In this code, the Sniffer and
 * the Parser use it to check existence, detect the encoding and open the XLIFF file.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// The file system as the sniffer, parser, writer and output adapters see it.
    /// </summary>
    internal interface IFileService
    {
        /// <summary>
        /// The stream under the reader the last Open returned.
        /// </summary>
        Stream BaseStream { get; }

        bool Exists(string path);

        XmlTextReader Open(string path);

        /// <summary>
        /// The Sniffer and the Parser pass here the codepage they detected or chose.
        /// </summary>
        XmlTextReader Open(string path, Codepage suggestedCodepage);

        /// <summary>
        /// The out flag tells whether a UTF-8 byte order mark was found; the Sniffer stores it as
        /// the HasUtf8Bom metadata.
        /// </summary>
        Pair<Codepage, DetectionLevel> DetectEncoding(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, out bool hasUtf8Bom);

        DateTime GetLastWriteTimeUtc(string nativeFilePath);

        XmlTextWriter Write(string outputFilePath, Encoding encoding);

        long GetFileSize(string filePath);

        string[] GetDirectoryFiles(string directoryPath, string searchPattern);

        string ExtractZip(string zipFilePath);

        void CompressZip(string directoryPath, string targetZip);

        void CopyFileOver(string source, string target);

        void DeleteFile(string filePath);

        void DeleteDirectory(string directoryPath);

        Stream WritePreview(string outputFilePath);
    }
}
