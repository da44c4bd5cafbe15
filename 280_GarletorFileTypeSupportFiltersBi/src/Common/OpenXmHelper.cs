using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common
{
    /// <summary>
    /// The Word elements of a bilingual workbench document. A segment stands between its marks, each a hidden run
    /// of the mark style: the start mark {0&gt;, the source (hidden), the middle mark &lt;}NN{&gt; with the match value,
    /// the target, and the close mark &lt;0}. Marks with another number than 0 open and close sub-segments inside a
    /// segment. Elements are found again by their path from the paragraph (the child indexes, separated by /).
    /// Runs made while parsing carry metadata (placeholder tag content, source element paths) as attributes of
    /// their own namespace; they are never written into a document.
    /// </summary>
    internal static class OpenXmHelper
    {
        public const string MarkStyleId = "tw4winMark";
        private const string MetadataNamespace = "urn:garletor:bilingualworkbench";
        private const string MetadataPrefix = "bw";
        private const string PlaceholderMetadataKey = "placeholder";
        private static readonly Regex StartMarkRegex = new Regex(@"^\{(\d+)>$");
        private static readonly Regex MiddleMarkRegex = new Regex(@"^<\}(\d+)\{>$");
        private static readonly Regex CloseMarkRegex = new Regex(@"^<(\d+)\}$");

        public static Run CreateRun(RunProperties runProperties, string text)
        {
            var run = new Run();
            if (runProperties != null)
            {
                run.RunProperties = (RunProperties)runProperties.CloneNode(true);
            }
            if (text != null)
            {
                run.Append(new Text(text) { Space = SpaceProcessingModeValues.Preserve });
            }
            return run;
        }

        public static Run CreateStartMarkRun(string index) => CreateMarkRun("{" + index + ">");

        public static Run CreateMiddleMarkRun(byte matchValue) => CreateMarkRun("<}" + matchValue + "{>");

        public static Run CreateCloseMarkRun(string index) => CreateMarkRun("<" + index + "}");

        public static bool IsStartMark(Run run, out string index) => IsMark(run, StartMarkRegex, out index);

        public static bool IsMiddleMark(Run run, out byte matchValue)
        {
            matchValue = 0;
            if (!IsMark(run, MiddleMarkRegex, out var value))
            {
                return false;
            }
            matchValue = (byte)System.Math.Min(255, int.Parse(value));
            return true;
        }

        public static bool IsCloseMark(Run run, out string index) => IsMark(run, CloseMarkRegex, out index);

        /// <summary>
        /// A start mark of a sub-segment (a number other than 0).
        /// </summary>
        public static bool IsSubSegmentStartMark(Run run) => IsStartMark(run, out var index) && index != "0";

        /// <summary>
        /// A close mark of a sub-segment (a number other than 0).
        /// </summary>
        public static bool IsSubSegmentEndMark(Run run) => IsCloseMark(run, out var index) && index != "0";

        /// <summary>
        /// Hides the run, or each run inside the element.
        /// </summary>
        public static void SetVanished(OpenXmlElement element)
        {
            var runs = element is Run run ? new[] { run } : element.Descendants<Run>().ToArray();
            foreach (var hidden in runs)
            {
                if (hidden.RunProperties == null)
                {
                    hidden.RunProperties = new RunProperties();
                }
                if (hidden.RunProperties.GetFirstChild<Vanish>() == null)
                {
                    hidden.RunProperties.Append(new Vanish());
                }
            }
        }

        public static IEnumerable<T> GetAllElements<T>(OpenXmlElement element) where T : OpenXmlElement
        {
            return element.Descendants<T>();
        }

        /// <summary>
        /// The path of the element from the paragraph that holds it.
        /// </summary>
        public static string GetElementPath(OpenXmlElement element)
        {
            var indexes = new List<int>();
            var current = element;
            while (current?.Parent != null && !(current is Paragraph))
            {
                indexes.Insert(0, current.Parent.ChildElements.ToList().IndexOf(current));
                current = current.Parent;
            }
            return string.Join("/", indexes);
        }

        /// <summary>
        /// The element at the path from the paragraph, or null.
        /// </summary>
        public static OpenXmlElement GetElementAt(OpenXmlElement paragraph, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            OpenXmlElement current = paragraph;
            foreach (var part in path.Split('/'))
            {
                if (!int.TryParse(part, out var index) || index < 0 || current == null || index >= current.ChildElements.Count)
                {
                    return null;
                }
                current = current.ChildElements[index];
            }
            return current;
        }

        /// <summary>
        /// A run that stands for a placeholder tag: its text is what the tag shows.
        /// </summary>
        public static Run CreatePlaceholderRun(string displayText, string tagContent)
        {
            var run = CreateRun(null, displayText);
            AddMetadata(run, PlaceholderMetadataKey, tagContent);
            return run;
        }

        public static bool IsPlaceholderRun(Run run, out string tagContent)
        {
            tagContent = GetMetadata(run, PlaceholderMetadataKey);
            return tagContent != null;
        }

        public static void AddMetadata(OpenXmlElement element, string key, string value)
        {
            if (value != null)
            {
                element.SetAttribute(new OpenXmlAttribute(MetadataPrefix, key, MetadataNamespace, value));
            }
        }

        public static string GetMetadata(OpenXmlElement element, string key)
        {
            return element.ExtendedAttributes.FirstOrDefault(attribute => attribute.NamespaceUri == MetadataNamespace && attribute.LocalName == key).Value;
        }

        /// <summary>
        /// Keeps on the run where the original elements it stands for start.
        /// </summary>
        public static void AddSourceStartMetadata(Run run, OpenXmlElement element)
        {
            AddMetadata(run, StringConstants.SOURCE_START, GetMetadata(element, StringConstants.SOURCE_START) ?? GetElementPath(element));
        }

        /// <summary>
        /// Keeps on the run where the original elements it stands for end.
        /// </summary>
        public static void AddSourceEndMetadata(Run run, OpenXmlElement element)
        {
            AddMetadata(run, StringConstants.SOURCE_END, GetMetadata(element, StringConstants.SOURCE_END) ?? GetElementPath(element));
        }

        /// <summary>
        /// The text of the run's text elements.
        /// </summary>
        public static string GetText(Run run)
        {
            var text = new StringBuilder();
            foreach (var child in run.ChildElements)
            {
                if (child is TextType textType)
                {
                    text.Append(textType.Text);
                }
            }
            return text.ToString();
        }

        private static Run CreateMarkRun(string text)
        {
            return CreateRun(new RunProperties(new RunStyle { Val = MarkStyleId }, new Vanish()), text);
        }

        private static bool IsMark(Run run, Regex regex, out string number)
        {
            number = null;
            if (run == null)
            {
                return false;
            }
            var match = regex.Match(GetText(run));
            if (!match.Success)
            {
                return false;
            }
            number = match.Groups[1].Value;
            return true;
        }
    }
}
