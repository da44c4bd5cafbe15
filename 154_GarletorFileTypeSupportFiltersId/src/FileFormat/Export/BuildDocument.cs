/*
 * Stores each translation from the writer's reassembled XML on the CDocument that is the
 * processor's current object. The index title is filled from any P, footnote options are matched
 * by their type attribute, and file information items are matched by their position in
 * FileInfoItems.Of. Every translation goes through Text, which flattens the P element into one
 * string.
 */
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Export
{
    /// <summary>
    /// Reads the translation of the document's own texts, as the writer put it together from the bilingual document,
    /// into the document: &lt;indexoption&gt;&lt;P&gt;...&lt;/P&gt;&lt;/indexoption&gt; the index title,
    /// &lt;footnoteoption type="Prefix"&gt;&lt;P&gt;...&lt;/P&gt;&lt;/footnoteoption&gt; a footnote option,
    /// &lt;fileinfo&gt;&lt;P&gt;...&lt;/P&gt;...&lt;/fileinfo&gt; the file information's items in order.
    /// </summary>
    internal sealed class BuildDocument : XPathProcessor
    {
        public const string IndexOptionTag = "indexoption";
        public const string FootnoteOptionTag = "footnoteoption";

        /// <summary>
        /// Initialized in the constructor so that every Text call can turn char placeholders into
        /// their characters.
        /// </summary>
        private readonly SymbolProcessor _symbolProcessor = new SymbolProcessor();

        public BuildDocument(CDataProcessor dataProcessor) : base(dataProcessor)
        {
            _symbolProcessor.Initialize();
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
            var document = (CDocument)Processor.Current;
            // With several P elements under indexoption, each one overwrites the title, so the
            // last one is kept.
            foreach (XPathNavigator indexOption in Select(navigator, "document/" + IndexOptionTag + "/" + IdmlConstants.ParagraphTag))
            {
                // A document without index options drops the translation and creates nothing.
                if (document.IndexOption != null)
                {
                    document.IndexOption.IndexTitle = Text(indexOption);
                }
            }
            foreach (XPathNavigator footnoteOption in Select(navigator, "document/" + FootnoteOptionTag))
            {
                var type = footnoteOption.GetAttribute(IdmlConstants.TYPE, string.Empty);
                // A missing FnOption gives an empty list, so item is null and the translation is
                // dropped. With several items of one type, only the first is filled.
                var item = (document.FnOption?.Items ?? new ArrayList()).OfType<FootnoteOptionItem>().FirstOrDefault(candidate => candidate.Type == type);
                var translation = SelectSingleNode(footnoteOption, IdmlConstants.ParagraphTag);
                if (item != null && translation != null)
                {
                    item.Content = Text(translation);
                }
            }
            // The list is materialized so the P elements can be matched by position, and the i-th
            // P fills the i-th item. With 3 items and 4 P elements the fourth P is ignored; with 2
            // P elements the third item keeps its TargetText.
            var fileInfoItems = FileInfoItems.Of(document.FileInformation).ToList();
            var index = 0;
            foreach (XPathNavigator fileInfoItem in Select(navigator, "document/" + IdmlConstants.FILE_INFO_TAG + "/" + IdmlConstants.ParagraphTag))
            {
                if (index < fileInfoItems.Count)
                {
                    fileInfoItems[index].TargetText = Text(fileInfoItem);
                }
                index++;
            }
        }

        /// <summary>
        /// The text of a translation: its texts, and the characters its symbol placeholders stand for; other tags add
        /// nothing.
        /// </summary>
        private string Text(XPathNavigator translation)
        {
            var text = new StringBuilder();
            // The descendant axis also reaches text inside nested tags such as cf. Their text is
            // kept, and only the tags themselves add nothing.
            foreach (XPathNavigator node in Select(translation, "descendant::node()"))
            {
                if (node.NodeType == XPathNodeType.Text || node.NodeType == XPathNodeType.Whitespace || node.NodeType == XPathNodeType.SignificantWhitespace)
                {
                    text.Append(node.Value);
                }
                else if (node.NodeType == XPathNodeType.Element && node.Name == IdmlConstants.CHAR_TAG)
                {
                    text.Append(_symbolProcessor.GetEventsString(GetOuterXml(node)));
                }
            }
            return text.ToString();
        }
    }
}
