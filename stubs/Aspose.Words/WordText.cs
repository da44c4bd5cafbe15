// Part of the Aspose.Words stand-in (no such type in the real library): reads the paragraphs' text out of
// Word Open XML, rich text and OpenDocument text, and writes paragraphs as Word Open XML, rich text or HTML.
// A tab is '\t' and a line break inside a paragraph is '\n'.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    internal static class WordText
    {
        private static readonly HashSet<string> SkippedRtfDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "listtable", "listoverridetable", "revtbl", "rsidtbl",
            "generator", "fldinst", "themedata", "colorschememapping", "datastore", "latentstyles", "header", "headerl",
            "headerr", "headerf", "footer", "footerl", "footerr", "footerf", "footnote", "annotation", "object",
            "nonshppict", "xmlnstbl", "filetbl", "listtext", "pntext"
        };

        public static List<string> ReadDocx(byte[] content)
        {
            using (var document = WordprocessingDocument.Open(new MemoryStream(content), false))
            {
                var body = document.MainDocumentPart?.Document?.Body;
                if (body == null)
                {
                    return new List<string>();
                }
                return body.Descendants<W.Paragraph>().Select(ParagraphText).ToList();
            }
        }

        private static string ParagraphText(W.Paragraph paragraph)
        {
            var text = new StringBuilder();
            // Text of paragraphs nested in this one (text boxes) is read with those paragraphs.
            foreach (var element in paragraph.Descendants().Where(e => e.Ancestors<W.Paragraph>().First() == paragraph))
            {
                if (element is W.Text t)
                {
                    text.Append(t.Text);
                }
                else if (element is W.TabChar)
                {
                    text.Append('\t');
                }
                else if (element is W.Break)
                {
                    text.Append('\n');
                }
            }
            return text.ToString();
        }

        public static List<string> ReadOdt(byte[] content)
        {
            XNamespace textNs = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            XNamespace officeNs = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
            using (var zip = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
            using (var stream = zip.GetEntry("content.xml").Open())
            {
                var body = XDocument.Load(stream).Root?.Element(officeNs + "body");
                if (body == null)
                {
                    return new List<string>();
                }
                return body.Descendants()
                    .Where(e => e.Name == textNs + "p" || e.Name == textNs + "h")
                    .Select(e => OdtText(e, textNs))
                    .ToList();
            }
        }

        private static string OdtText(XElement paragraph, XNamespace textNs)
        {
            var text = new StringBuilder();
            foreach (var node in paragraph.Nodes())
            {
                if (node is XText t)
                {
                    text.Append(t.Value);
                }
                else if (node is XElement e)
                {
                    if (e.Name == textNs + "s")
                    {
                        text.Append(' ', int.TryParse((string)e.Attribute(textNs + "c"), out var count) ? count : 1);
                    }
                    else if (e.Name == textNs + "tab")
                    {
                        text.Append('\t');
                    }
                    else if (e.Name == textNs + "line-break")
                    {
                        text.Append('\n');
                    }
                    else if (e.Name != textNs + "p" && e.Name != textNs + "h" && e.Name != textNs + "note")
                    {
                        text.Append(OdtText(e, textNs));
                    }
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Reads groups, control words and the \'hh and \uN escapes; destinations that hold no body text (font
        /// and colour tables, pictures, headers, field instructions, \* groups ...) are skipped.
        /// </summary>
        public static List<string> ReadRtf(string rtf)
        {
            var paragraphs = new List<string>();
            var current = new StringBuilder();
            var bytes = new List<byte>();
            var groups = new Stack<Tuple<bool, int>>();
            var skip = false;
            var unicodeSkip = 1;
            var pendingSkip = 0;
            var encoding = Encoding.GetEncoding(1252);

            Action flushBytes = () =>
            {
                if (bytes.Count > 0)
                {
                    if (!skip)
                    {
                        current.Append(encoding.GetString(bytes.ToArray()));
                    }
                    bytes.Clear();
                }
            };
            Action<string> append = s =>
            {
                flushBytes();
                if (!skip)
                {
                    current.Append(s);
                }
            };

            for (var i = 0; i < rtf.Length; i++)
            {
                var c = rtf[i];
                if (c == '{')
                {
                    flushBytes();
                    groups.Push(Tuple.Create(skip, unicodeSkip));
                }
                else if (c == '}')
                {
                    flushBytes();
                    if (groups.Count > 0)
                    {
                        var outer = groups.Pop();
                        skip = outer.Item1;
                        unicodeSkip = outer.Item2;
                    }
                }
                else if (c == '\r' || c == '\n')
                {
                }
                else if (c != '\\')
                {
                    if (pendingSkip > 0)
                    {
                        pendingSkip--;
                    }
                    else
                    {
                        append(c.ToString());
                    }
                }
                else if (i + 1 < rtf.Length)
                {
                    var next = rtf[++i];
                    if (next == '\'' && i + 2 < rtf.Length)
                    {
                        var hex = rtf.Substring(i + 1, 2);
                        i += 2;
                        if (pendingSkip > 0)
                        {
                            pendingSkip--;
                        }
                        else if (byte.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var b))
                        {
                            bytes.Add(b);
                        }
                    }
                    else if (next == '*')
                    {
                        flushBytes();
                        skip = true;
                    }
                    else if (next == '~')
                    {
                        append("\u00a0");
                    }
                    else if (next == '_')
                    {
                        append("\u2011");
                    }
                    else if (!char.IsLetter(next))
                    {
                        if (next == '\\' || next == '{' || next == '}')
                        {
                            append(next.ToString());
                        }
                        else if (next == '\r' || next == '\n')
                        {
                            flushBytes();
                            if (!skip)
                            {
                                paragraphs.Add(current.ToString());
                                current.Clear();
                            }
                        }
                    }
                    else
                    {
                        var start = i;
                        while (i < rtf.Length && char.IsLetter(rtf[i]))
                        {
                            i++;
                        }
                        var word = rtf.Substring(start, i - start);
                        var parameterStart = i;
                        if (i < rtf.Length && rtf[i] == '-')
                        {
                            i++;
                        }
                        while (i < rtf.Length && char.IsDigit(rtf[i]))
                        {
                            i++;
                        }
                        int? parameter = null;
                        if (i > parameterStart && int.TryParse(rtf.Substring(parameterStart, i - parameterStart), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value))
                        {
                            parameter = value;
                        }
                        if (!(i < rtf.Length && rtf[i] == ' '))
                        {
                            i--;
                        }

                        switch (word)
                        {
                            case "par":
                                flushBytes();
                                if (!skip)
                                {
                                    paragraphs.Add(current.ToString());
                                    current.Clear();
                                }
                                break;
                            case "line":
                                append("\n");
                                break;
                            case "tab":
                                append("\t");
                                break;
                            case "ansicpg":
                                if (parameter.HasValue)
                                {
                                    try
                                    {
                                        encoding = Encoding.GetEncoding(parameter.Value);
                                    }
                                    catch (Exception)
                                    {
                                        // An unknown code page keeps the default one.
                                    }
                                }
                                break;
                            case "uc":
                                unicodeSkip = parameter ?? 1;
                                break;
                            case "u":
                                if (parameter.HasValue)
                                {
                                    append(((char)(parameter.Value < 0 ? parameter.Value + 65536 : parameter.Value)).ToString());
                                    pendingSkip = unicodeSkip;
                                }
                                break;
                            default:
                                if (SkippedRtfDestinations.Contains(word))
                                {
                                    flushBytes();
                                    skip = true;
                                }
                                break;
                        }
                    }
                }
            }
            flushBytes();
            if (current.Length > 0)
            {
                paragraphs.Add(current.ToString());
            }
            return paragraphs;
        }

        public static void WriteDocx(string fileName, WordprocessingDocumentType type, IEnumerable<string> paragraphs)
        {
            using (var document = WordprocessingDocument.Create(fileName, type))
            {
                var mainPart = document.AddMainDocumentPart();
                var body = new W.Body();
                foreach (var paragraph in paragraphs)
                {
                    var run = new W.Run();
                    var text = new StringBuilder();
                    Action flush = () =>
                    {
                        if (text.Length > 0)
                        {
                            run.AppendChild(new W.Text(text.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                            text.Clear();
                        }
                    };
                    foreach (var c in paragraph)
                    {
                        if (c == '\t')
                        {
                            flush();
                            run.AppendChild(new W.TabChar());
                        }
                        else if (c == '\n')
                        {
                            flush();
                            run.AppendChild(new W.Break());
                        }
                        else
                        {
                            text.Append(c);
                        }
                    }
                    flush();
                    body.AppendChild(new W.Paragraph(run));
                }
                mainPart.Document = new W.Document(body);
                mainPart.Document.Save();
            }
        }

        public static string ToRtf(IEnumerable<string> paragraphs)
        {
            var rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1{\\fonttbl{\\f0 Times New Roman;}}\r\n");
            foreach (var paragraph in paragraphs)
            {
                rtf.Append("{\\pard ");
                foreach (var c in paragraph)
                {
                    switch (c)
                    {
                        case '\\':
                        case '{':
                        case '}':
                            rtf.Append('\\').Append(c);
                            break;
                        case '\t':
                            rtf.Append("\\tab ");
                            break;
                        case '\n':
                            rtf.Append("\\line ");
                            break;
                        default:
                            if (c < 128)
                            {
                                rtf.Append(c);
                            }
                            else
                            {
                                rtf.Append("\\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                            }
                            break;
                    }
                }
                rtf.Append("\\par}\r\n");
            }
            return rtf.Append('}').ToString();
        }

        public static string ToHtml(IEnumerable<string> paragraphs, Encoding encoding)
        {
            var html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            html.AppendLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + encoding.WebName + "\" />");
            html.AppendLine("<title></title>");
            html.AppendLine("</head>");
            html.AppendLine("<body>");
            foreach (var paragraph in paragraphs)
            {
                var encoded = WebUtility.HtmlEncode(paragraph).Replace("\n", "<br />");
                html.AppendLine("<p style=\"white-space:pre-wrap\">" + (encoded.Length == 0 ? "&#xa0;" : encoded) + "</p>");
            }
            html.AppendLine("</body>");
            html.AppendLine("</html>");
            return html.ToString();
        }
    }
}
