/*
 * Renders an annotated YAML file as a standalone HTML page in two passes over the same file.
 * GatherSyntaxHighlightingData runs the YamlDotNet scanner with comments kept and records a start
 * marker and an End marker, each with line and column, around every comment and every scalar that
 * directly follows a Key token. TransformToHtml then reads the file line by line, escapes HTML
 * characters and inserts span tags where a marker's position is reached. One
 * HighlightInfoEnumerator is shared across all lines and consumes the markers strictly in scan
 * order, so both passes must see the same positions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

using Garletor.FileTypeSupport.Filters.Yaml.Preview.Annotation;

using YamlDotNet.Core;
using YamlDotNet.Core.Tokens;

namespace Garletor.FileTypeSupport.Filters.Yaml.Preview
{
    public class HtmlPreviewTransformer
    {
        /// <summary>
        /// One boundary of a highlighted span: Type selects the tag, and Line and Col give the
        /// scanner position, compared against counters that start at 1, before whose character the
        /// tag is emitted.
        /// </summary>
        private struct SyntaxHighlightingInfo
        {
            public readonly HighlightingInfoType Type;
            public readonly int Line;
            public readonly int Col;

            public SyntaxHighlightingInfo(HighlightingInfoType type, int line, int col)
            {
                Type = type;
                Line = line;
                Col = col;
            }
        }

        /// <summary>
        /// Wraps an enumerator so callers can test HasCurrent without advancing it. It is primed in
        /// the constructor, so Current is meaningful only while HasCurrent is true. Its position
        /// carries over from one line to the next, which keeps earlier markers from being emitted
        /// again.
        /// </summary>
        private sealed class HighlightInfoEnumerator : IDisposable
        {
            private IEnumerator<SyntaxHighlightingInfo> _enumerator;

            public bool HasCurrent { get; private set; }

            public SyntaxHighlightingInfo Current => _enumerator.Current;

            public HighlightInfoEnumerator(IEnumerator<SyntaxHighlightingInfo> enumerator)
            {
                _enumerator = enumerator;
                HasCurrent = _enumerator.MoveNext();
            }

            public void MoveNext() => HasCurrent = _enumerator.MoveNext();

            public void Dispose()
            {
                _enumerator?.Dispose();
                _enumerator = null;
            }
        }

        /// <summary>
        /// End closes whichever span is open; GatherSyntaxHighlightingData adds each start marker
        /// immediately followed by its End.
        /// </summary>
        private enum HighlightingInfoType
        {
            End,
            KeyStart,
            CommentStart
        }

        /// <summary>
        /// Generator text for the meta tag, computed once by GetAssemblyNameAndVersion and shared
        /// by all instances.
        /// </summary>
        private static string _cachedAssemblyNameAndVersion;

        /// <summary>
        /// Both passes open annotatedFilePath separately, so the file must stay unchanged between
        /// them; outputPath is created or overwritten.
        /// </summary>
        public void Transform(string annotatedFilePath, string outputPath)
        {
            List<SyntaxHighlightingInfo> syntaxHighlightingData = GatherSyntaxHighlightingData(annotatedFilePath);
            TransformToHtml(annotatedFilePath, outputPath, syntaxHighlightingData);
        }

        private List<SyntaxHighlightingInfo> GatherSyntaxHighlightingData(string filePath)
        {
            List<SyntaxHighlightingInfo> syntaxHighlightingData = new List<SyntaxHighlightingInfo>();
            using (StreamReader reader = new StreamReader(filePath, new UTF8Encoding(/*encoderShouldEmitUTF8Identifier*/ false)))
            {
                // Passing false keeps Comment tokens in the stream, which the first branch below
                // relies on.
                var scanner = new Scanner(reader, /*skipComments*/ false);

                bool inKey = false;
                while (scanner.MoveNext())
                {
                    if (scanner.Current is Comment comment)
                    {
                        // Comments cannot span several lines

                        syntaxHighlightingData.Add(new SyntaxHighlightingInfo(
                            HighlightingInfoType.CommentStart, comment.Start.Line, comment.Start.Column));

                        // The end mark lies past the comment's last character, so when the comment
                        // runs to the end of the line, this End is emitted by the trailing loop in
                        // EscapeCharactersAndAddStyling.
                        syntaxHighlightingData.Add(new SyntaxHighlightingInfo(
                            HighlightingInfoType.End, comment.End.Line, comment.End.Column));
                    }
                    else if (inKey && scanner.Current is Scalar scalar)
                    {
                        // Implicit keys cannot span several lines

                        syntaxHighlightingData.Add(new SyntaxHighlightingInfo(
                            HighlightingInfoType.KeyStart, scalar.Start.Line, scalar.Start.Column));

                        // Example: in the line "a: b" the key scalar spans columns 1 to 2, so the
                        // key span opens before "a" and closes before the colon, while "b" is left
                        // unmarked.
                        syntaxHighlightingData.Add(new SyntaxHighlightingInfo(
                            HighlightingInfoType.End, scalar.End.Line, scalar.End.Column));
                    }

                    // Set after every token, so only the token immediately after a Key counts as a
                    // key; if anything else comes between, or the key is not a scalar, no key
                    // marker is added.
                    inKey = scanner.Current is Key;
                }
            }

            return syntaxHighlightingData;
        }

        private void TransformToHtml(
            string filePath,
            string outputPath,
            IReadOnlyList<SyntaxHighlightingInfo> syntaxHighlightingData)
        {
            using (StreamReader reader = new StreamReader(filePath, new UTF8Encoding(/*encoderShouldEmitUTF8Identifier*/ false)))
            using (StreamWriter writer = new StreamWriter(new FileStream(outputPath, FileMode.Create), new UTF8Encoding(/*encoderShouldEmitUTF8Identifier*/ false)))
            using (HighlightInfoEnumerator syntaxHighlightingEnumerator = new HighlightInfoEnumerator(syntaxHighlightingData.GetEnumerator()))
            {
                WriteHtmlStart(writer);

                int lineNumber = 1;
                while (true)
                {
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        // End of file has been reached
                        break;
                    }

                    // Zero-width characters written as entities are turned back into the characters themselves
                    line = line
                        .Replace("&#8203;", "\u200B")
                        .Replace("&#8204;", "\u200C")
                        .Replace("&zwnj;", "\u200C" )
                        .Replace("&#8205;", "\u200D" )
                        .Replace("&zwj;", "\u200D");
                    
                    // Escaping runs after the zero-width replacement, so those entities reach the
                    // page as characters rather than as escaped ampersand text.
                    string outputLine = EscapeCharactersAndAddStyling(line, lineNumber, syntaxHighlightingEnumerator);

                    // Applying annotation styling to matching strings
                    string processedOutputLine = AnnotationToSigConverter.ConvertIn(outputLine);

                    // ConvertIn receives the line that has already been escaped and highlighted.
                    writer.WriteLine(processedOutputLine);

                    lineNumber++;
                }

                WriteHtmlEnd(writer);
            }
        }

        /// <summary>
        /// Before each character it checks whether the next marker sits at this line and column
        /// and, if so, emits that tag. col starts at 1 and counts characters of the line. Markers
        /// for this line that no character reached, such as an End just past the last column, are
        /// appended after the text by the trailing loop.
        /// </summary>
        private string EscapeCharactersAndAddStyling(string line, int lineNumber, HighlightInfoEnumerator syntaxHighlightingEnumerator)
        {
            StringBuilder result = new StringBuilder();
            int col = 1;

            var lineEnumerator = line.GetEnumerator();
            while (lineEnumerator.MoveNext())
            {
                var c = lineEnumerator.Current;

                // Only one marker is checked per character; another marker for the same line that
                // is not reached here is left to the trailing loop.
                if (syntaxHighlightingEnumerator.HasCurrent &&
                    syntaxHighlightingEnumerator.Current.Line == lineNumber && 
                    syntaxHighlightingEnumerator.Current.Col == col)
                {
                    AppendSyntaxHighlightingElement(result, syntaxHighlightingEnumerator.Current);

                    syntaxHighlightingEnumerator.MoveNext();
                }

                col++;

                // The five characters &, <, >, ' and " become entities; everything else, including
                // the restored zero-width characters, is copied unchanged.
                switch(c)
                {
                    case '&':
                        result.Append("&amp;");
                        break;
                    case '<':
                        result.Append("&lt;");
                        break;
                    case '>':
                        result.Append("&gt;");
                        break;
                    case '\'':
                        result.Append("&apos;");
                        break;
                    case '"':
                        result.Append("&quot;");
                        break;
                    default:
                        result.Append(c);
                        break;
                }
            }

            // Store any syntax highlighting data (such as a comment) that reaches the end of the current line
            while (syntaxHighlightingEnumerator.HasCurrent &&
                syntaxHighlightingEnumerator.Current.Line == lineNumber)
            {
                AppendSyntaxHighlightingElement(result, syntaxHighlightingEnumerator.Current);

                syntaxHighlightingEnumerator.MoveNext();
            }

            return result.ToString();
        }

        private void AppendSyntaxHighlightingElement(StringBuilder result, SyntaxHighlightingInfo info)
        {
            switch (info.Type)
            {
                case HighlightingInfoType.End:
                    result.Append("</span>");
                    break;

                case HighlightingInfoType.KeyStart:
                    result.Append("<span class=\"key\">");
                    break;

                case HighlightingInfoType.CommentStart:
                    result.Append("<span class=\"comment\">");
                    break;
            }
        }

        /// <summary>
        /// Inlines the embedded script and stylesheet into the head. If a resource is missing,
        /// ReadEmbeddedFileContent returns null and WriteLine writes only a line break. The body
        /// tag gets no line break, so the first YAML line follows it directly.
        /// </summary>
        private void WriteHtmlStart(TextWriter writer)
        {
            string scriptContent = ReadEmbeddedFileContent("Garletor.FileTypeSupport.Filters.Yaml.Preview.Helpers.script.js");
            string stylesContent = ReadEmbeddedFileContent("Garletor.FileTypeSupport.Filters.Yaml.Preview.Helpers.styles.css");

            writer.WriteLine("<!DOCTYPE html>");
            writer.WriteLine("<html>");
            writer.WriteLine("<head>");
            writer.WriteLine("<meta charset=\"UTF-8\"/>");
            writer.WriteLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\"/>");
            writer.WriteLine($"<meta name=\"generator\" content=\"{GetAssemblyNameAndVersion()}\"/>");
            writer.WriteLine();
            writer.WriteLine("<script>");
            writer.WriteLine(scriptContent);
            writer.WriteLine("</script>");
            writer.WriteLine();
            writer.WriteLine("<style>");
            writer.WriteLine(stylesContent);
            writer.WriteLine("</style>");
            writer.WriteLine();
            writer.WriteLine("</head>");
            writer.Write("<body>");
        }

        private void WriteHtmlEnd(TextWriter writer)
        {
            writer.WriteLine("</body>");
            writer.WriteLine("</html>");
        }

        private static string ReadEmbeddedFileContent(string embeddedResName)
        {
            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResName);

            if (stream == null)
            {
                return null;
            }

            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Uses the file version read from the assembly's Location and caches the result in the
        /// static field on first use.
        /// </summary>
        private static string GetAssemblyNameAndVersion()
        {
            if (_cachedAssemblyNameAndVersion == null)
            {
                var preformatterAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                var assemblyName = preformatterAssembly.GetName().Name;
                var version = FileVersionInfo.GetVersionInfo(preformatterAssembly.Location);

                _cachedAssemblyNameAndVersion = $"{assemblyName} {version.FileVersion}";
            }

            return _cachedAssemblyNameAndVersion;
        }
    }
}
