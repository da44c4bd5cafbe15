/*
 * Wraps file-system access for the delimited-text filter: existence checks, readers, writers,
 * timestamps, sizes and encoding detection. The members keep no state between calls. Detection
 * builds an encoding hint, from the suggested codepage first and otherwise from the source
 * language's default ANSI codepage, then hands it to FileEncoding.Detect.
 */
using System;
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using FileEncodingDetection;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure
{
    public class FileService : IFileService
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public TextReader Open(string path)
        {
            return new StreamReader(path);
        }

        public TextReader Open(string path, Codepage suggestedCodepage)
        {
            return new StreamReader(path, suggestedCodepage.Encoding);
        }

        /// <summary>
        /// The suggested codepage wins. The language's culture is consulted only when no encoding
        /// came from the codepage. If neither supplies one, Detect receives a null hint.
        /// </summary>
        public Pair<Codepage, DetectionLevel> DetectEncoding(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage)
        {
            Encoding encoding = null;
            if(suggestedCodepage != null)
            {
                encoding = suggestedCodepage.Encoding;
            }
            if (encoding == null && suggestedSourceLanguage != null && suggestedSourceLanguage.CultureInfo != null)
            {
                int defaultCodepage = FileEncoding.GetDefaultAnsiCodepage(suggestedSourceLanguage.CultureInfo);
                // A default codepage of 0 means there is none, so no encoding is built from it.
                if (defaultCodepage != 0)
                {
                    encoding = Encoding.GetEncoding(defaultCodepage);
                }
            }
            // The detected encoding name is discarded; only the returned pair is used.
            string encodingName;
            return FileEncoding.Detect(nativeFilePath, encoding, out encodingName);
        }

        public DateTime GetLastWriteTimeUtc(string nativeFilePath)
        {
            return File.GetLastWriteTimeUtc(nativeFilePath);
        }

        public TextWriter Write(string outputFilePath, Encoding encoding)
        {
            // FileMode.Create truncates any existing file, and FileShare.None blocks other opens
            // until the caller disposes the returned writer.
            FileStream fileStream = File.Open(outputFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
            return new StreamWriter(fileStream, encoding);
        }

        public long GetFileSize(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            return fileInfo.Length;
        }
    }
}
