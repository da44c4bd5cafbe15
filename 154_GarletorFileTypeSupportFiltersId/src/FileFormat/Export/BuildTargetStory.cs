using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Export
{
    /// <summary>
    /// Reads the translation of a story, as the writer put it together from the bilingual document
    /// (&lt;story id="ID"&gt;&lt;P&gt;...&lt;/P&gt;...&lt;/story&gt;), into the story: each P is the translation of the story's
    /// next paragraph with text. In a P, text outside tags takes the paragraph's main character style range,
    /// &lt;cf uniqueid="..."&gt; the range it names, a &lt;cf&gt; of a quick insert the formatting it sets; the
    /// placeholders give back the special characters (&lt;ace value="7"/&gt;, &lt;char name="Em Space"/&gt;) and the
    /// items they stand for.
    /// </summary>
    internal sealed class BuildTargetStory : XPathProcessor
    {
        private readonly SymbolProcessor _symbolProcessor = new SymbolProcessor();
        private CStory _story;
        private CParagraph _paragraph;
        private List<CParagraphRun> _targetRuns;
        private readonly HashSet<CUnknownElement> _usedItems = new HashSet<CUnknownElement>();

        public BuildTargetStory(CDataProcessor dataProcessor) : base(dataProcessor)
        {
            _symbolProcessor.Initialize();
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
            _story = (CStory)Processor.Current;
            var paragraphs = _story.TranslatableParagraphs.ToList();
            var index = 0;
            foreach (XPathNavigator translation in Select(navigator, IdmlConstants.STORY_TAG + "/" + IdmlConstants.ParagraphTag))
            {
                if (index < paragraphs.Count)
                {
                    BuildParagraph(paragraphs[index], translation);
                }
                index++;
            }
        }

        private void BuildParagraph(CParagraph paragraph, XPathNavigator translation)
        {
            _paragraph = paragraph;
            _targetRuns = new List<CParagraphRun>();
            var baseRange = paragraph.BaseRange ?? paragraph.Runs.Select(run => run.Range).FirstOrDefault(range => range != null);
            BuildContent(translation, new CParagraphRun(baseRange, null));
            paragraph.TargetRuns = _targetRuns;
        }

        /// <summary>
        /// The nodes of the element, in the formatting of <paramref name="formatting"/> (a run without items).
        /// </summary>
        private void BuildContent(XPathNavigator element, CParagraphRun formatting)
        {
            var child = element.Clone();
            if (!child.MoveToFirstChild())
            {
                return;
            }
            do
            {
                switch (child.NodeType)
                {
                    case XPathNodeType.Text:
                    case XPathNodeType.Whitespace:
                    case XPathNodeType.SignificantWhitespace:
                        Add(formatting, child.Value);
                        break;
                    case XPathNodeType.Element:
                        BuildElement(child, formatting);
                        break;
                }
            }
            while (child.MoveToNext());
        }

        private void BuildElement(XPathNavigator element, CParagraphRun formatting)
        {
            var uniqueId = element.GetAttribute(IdmlConstants.ATTRIB_UNIQUE_ID, string.Empty);
            if (element.Name == IdmlConstants.CHARSTYLERANGE_TAG)
            {
                BuildContent(element, CharacterFormatting(element, uniqueId, formatting));
                return;
            }
            if (element.Name == IdmlConstants.ACE_TAG)
            {
                AddSpecialCharacter(element, uniqueId, formatting);
                return;
            }
            if (element.Name == IdmlConstants.CHAR_TAG)
            {
                Add(formatting, _symbolProcessor.GetEventsString(GetOuterXml(element)));
                return;
            }
            AddKeptElement(element, formatting);
        }

        /// <summary>
        /// Any other element is an item the paragraph kept (an anchored frame, a table, a note, ...): the paragraph's
        /// own item of that name and Self (else the next of that name) is written where the translation puts it, in
        /// the paragraph style range itself where it stood there; an element the paragraph has no item for is written
        /// as it is.
        /// </summary>
        private void AddKeptElement(XPathNavigator element, CParagraphRun formatting)
        {
            var self = element.GetAttribute(IdmlConstants.ATTRIB_SELF, string.Empty);
            var candidates = _paragraph.Runs.SelectMany(run => run.Items).OfType<CUnknownElement>()
                .Where(item => !_usedItems.Contains(item) && item.TagContent != null && IsElement(item.TagContent, element.Name))
                .ToList();
            var kept = candidates.FirstOrDefault(item => self.Length > 0 && item.TagContent.Contains(" " + IdmlConstants.ATTRIB_SELF + "=\"" + self + "\""))
                ?? candidates.FirstOrDefault();
            if (kept == null)
            {
                kept = (CUnknownElement)Processor.Factory.CreatePhysicalInstance("CUnknownElement");
                kept.SetAttribute(element);
                kept.IsInCharacterStyleRange = true;
            }
            _usedItems.Add(kept);
            if (kept.IsInCharacterStyleRange)
            {
                Add(formatting, kept);
                return;
            }
            _targetRuns.Add(new CParagraphRun(null, new List<object> { kept }));
        }

        private static bool IsElement(string markup, string name)
        {
            return markup.StartsWith("<" + name + " ", System.StringComparison.Ordinal) || markup.StartsWith("<" + name + ">", System.StringComparison.Ordinal)
                || markup.StartsWith("<" + name + "/", System.StringComparison.Ordinal);
        }

        /// <summary>
        /// The range a &lt;cf uniqueid="..."&gt; names; for a &lt;cf&gt; without one (a quick insert), the surrounding
        /// formatting with what the tag sets.
        /// </summary>
        private CParagraphRun CharacterFormatting(XPathNavigator tag, string uniqueId, CParagraphRun surrounding)
        {
            if (!string.IsNullOrEmpty(uniqueId) && _story.FindItem(uniqueId) is CCharStyleRange range)
            {
                return new CParagraphRun(range, null);
            }
            var overrides = surrounding.Overrides == null ? new Dictionary<string, string>() : new Dictionary<string, string>(surrounding.Overrides);
            QuickInsertFormatting.Apply(tag, overrides, surrounding.Range);
            return new CParagraphRun(surrounding.Range, null) { Overrides = overrides.Count == 0 ? null : overrides };
        }

        private void AddSpecialCharacter(XPathNavigator tag, string uniqueId, CParagraphRun formatting)
        {
            var instruction = CSpecialTag.GetProcessingInstruction(tag);
            if (instruction != null)
            {
                var specialTag = (CSpecialTag)Processor.Factory.CreatePhysicalInstance("CSpecialTag");
                specialTag.TagContent = instruction;
                Add(formatting, specialTag);
                return;
            }
            if (!string.IsNullOrEmpty(uniqueId) && _story.FindItem(uniqueId) is CSpecialTag kept)
            {
                Add(formatting, kept);
            }
        }

        private void Add(CParagraphRun formatting, object item)
        {
            if (item == null || item as string == string.Empty)
            {
                return;
            }
            var last = _targetRuns.LastOrDefault();
            if (last == null || last.Range == null || !last.HasSameFormatting(formatting))
            {
                last = new CParagraphRun(formatting.Range, new List<object>()) { Overrides = formatting.Overrides };
                _targetRuns.Add(last);
            }
            last.Items.Add(item);
        }
    }
}
