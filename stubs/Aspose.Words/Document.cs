// Stand-in for Aspose.Words' Document: loads a word-processing file (.docx/.dotx, .rtf, .odt) and saves it.
// A Word Open XML package saved as another Word Open XML type keeps all its content (DocumentFormat.OpenXml
// changes its type); any other conversion carries the paragraphs' text only. Binary Word files (.doc/.dot)
// can be neither read nor written by the stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Aspose.Words.Saving;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Words
{
    public class Document
    {
        private enum SourceFormat
        {
            OpenXml,
            Rtf,
            Odt
        }

        private readonly byte[] _content;
        private readonly SourceFormat _format;

        public Document(string fileName)
        {
            _content = File.ReadAllBytes(fileName);
            _format = DetectFormat(_content);
        }

        /// <summary>
        /// The stand-in writes no runs of its own, so there is nothing to join.
        /// </summary>
        public void JoinRunsWithSameFormatting()
        {
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            Save(fileName, saveFormat == SaveFormat.Html ? new HtmlSaveOptions() : new SaveOptions { SaveFormat = saveFormat });
        }

        public void Save(string fileName, SaveOptions saveOptions)
        {
            switch (saveOptions.SaveFormat)
            {
                case SaveFormat.Docx:
                case SaveFormat.Dotx:
                    var type = saveOptions.SaveFormat == SaveFormat.Dotx ? WordprocessingDocumentType.Template : WordprocessingDocumentType.Document;
                    if (_format == SourceFormat.OpenXml)
                    {
                        SaveOpenXmlAs(fileName, type);
                    }
                    else
                    {
                        WordText.WriteDocx(fileName, type, ReadParagraphs());
                    }
                    break;
                case SaveFormat.Rtf:
                    if (_format == SourceFormat.Rtf)
                    {
                        // An RTF source saved as RTF is copied byte for byte here, whereas
                        // Aspose.Words writes the file anew from the document it loaded.
                        File.WriteAllBytes(fileName, _content);
                    }
                    else
                    {
                        File.WriteAllText(fileName, WordText.ToRtf(ReadParagraphs()), Encoding.ASCII);
                    }
                    break;
                case SaveFormat.Html:
                    var encoding = (saveOptions as HtmlSaveOptions)?.Encoding ?? Encoding.UTF8;
                    File.WriteAllText(fileName, WordText.ToHtml(ReadParagraphs(), encoding), encoding);
                    break;
                default:
                    throw new NotSupportedException("The Aspose.Words stand-in cannot write binary Word files (" + saveOptions.SaveFormat + ").");
            }
        }

        private void SaveOpenXmlAs(string fileName, WordprocessingDocumentType type)
        {
            using (var stream = new MemoryStream())
            {
                stream.Write(_content, 0, _content.Length);
                using (var document = WordprocessingDocument.Open(stream, true))
                {
                    if (document.DocumentType != type)
                    {
                        document.ChangeDocumentType(type);
                    }
                }
                File.WriteAllBytes(fileName, stream.ToArray());
            }
        }

        private List<string> ReadParagraphs()
        {
            switch (_format)
            {
                case SourceFormat.OpenXml:
                    return WordText.ReadDocx(_content);
                case SourceFormat.Rtf:
                    return WordText.ReadRtf(Encoding.GetEncoding(1252).GetString(_content));
                default:
                    return WordText.ReadOdt(_content);
            }
        }

        private static SourceFormat DetectFormat(byte[] content)
        {
            if (StartsWith(content, "{\\rtf"))
            {
                return SourceFormat.Rtf;
            }
            if (StartsWith(content, "PK"))
            {
                using (var zip = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
                {
                    if (zip.GetEntry("[Content_Types].xml") != null)
                    {
                        return SourceFormat.OpenXml;
                    }
                    var mimetype = zip.GetEntry("mimetype");
                    if (mimetype != null)
                    {
                        using (var reader = new StreamReader(mimetype.Open()))
                        {
                            if (reader.ReadToEnd().Trim() == "application/vnd.oasis.opendocument.text")
                            {
                                return SourceFormat.Odt;
                            }
                        }
                    }
                }
            }
            // Binary .doc files and any other unrecognised content end here with
            // NotSupportedException; Aspose.Words loads .doc and reports unknown formats with its
            // own UnsupportedFileFormatException.
            throw new NotSupportedException("The Aspose.Words stand-in reads Word Open XML, rich text and OpenDocument text files only.");
        }

        private static bool StartsWith(byte[] content, string signature)
        {
            if (content.Length < signature.Length)
            {
                return false;
            }
            for (var i = 0; i < signature.Length; i++)
            {
                if (content[i] != signature[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
