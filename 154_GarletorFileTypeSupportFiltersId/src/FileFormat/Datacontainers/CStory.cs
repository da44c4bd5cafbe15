using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A story of the document: its part (Stories/Story_ID.xml) and, once read, its paragraph style ranges and other
    /// items, divided into paragraphs at the breaks.
    /// </summary>
    public class CStory : AItemContainer
    {
        private const string StoryFilePrefix = "Story_";

        public CStory(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>The part's path in the package, from the document map.</summary>
        public string Src { get; set; }

        /// <summary>The path of the part in the extracted package.</summary>
        public string Path { get; set; }

        /// <summary>Markup that items of the story keep by their unique id while the story is read and written.</summary>
        public Hashtable NodePartTable { get; set; }

        /// <summary>The paragraphs of the story in order (<see cref="PreProcess"/>).</summary>
        public List<CParagraph> Paragraphs { get; } = new List<CParagraph>();

        /// <summary>The paragraphs with text to translate, in order.</summary>
        public IEnumerable<CParagraph> TranslatableParagraphs => Paragraphs.Where(paragraph => paragraph.IsTranslatable);

        /// <summary>
        /// The document map's entry gives the part's path and the story's id (Story_ID.xml); the part's Story element
        /// its Self.
        /// </summary>
        public override void SetAttribute(XPathNavigator curNav)
        {
            var src = curNav.GetAttribute("src", string.Empty);
            if (!string.IsNullOrEmpty(src))
            {
                Src = src;
                var fileName = System.IO.Path.GetFileNameWithoutExtension(src);
                Id = fileName.StartsWith(StoryFilePrefix, StringComparison.Ordinal) ? fileName.Substring(StoryFilePrefix.Length) : fileName;
                return;
            }
            base.SetAttribute(curNav);
        }

        public override string GetContextInfo()
        {
            return "garletor:story";
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitStory(this);
        }

        /// <summary>
        /// Divides the story into paragraphs. A paragraph begins with a paragraph style range or after a break (Br) and
        /// ends with a break or its range; it holds runs: the items of one character style range, or an item of the
        /// paragraph style range itself.
        /// </summary>
        public override void PreProcess(IVisitable resource)
        {
            Paragraphs.Clear();
            foreach (var paragraphStyleRange in (Items ?? new ArrayList()).OfType<CParaStyleRange>())
            {
                paragraphStyleRange.Paragraphs.Clear();
                CParagraph current = null;
                foreach (var item in paragraphStyleRange.Items ?? new ArrayList())
                {
                    if (current == null)
                    {
                        current = AddParagraph(paragraphStyleRange);
                    }
                    var characterStyleRange = item as CCharStyleRange;
                    if (characterStyleRange == null)
                    {
                        current.Runs.Add(new CParagraphRun(null, new List<object> { item }));
                        continue;
                    }
                    CParagraphRun run = null;
                    var items = characterStyleRange.Items ?? new ArrayList();
                    if (items.Count == 0)
                    {
                        current.Runs.Add(new CParagraphRun(characterStyleRange, new List<object>()));
                    }
                    foreach (var content in items)
                    {
                        if (current == null)
                        {
                            current = AddParagraph(paragraphStyleRange);
                        }
                        if (content is CBreak)
                        {
                            current.BreakRange = characterStyleRange;
                            current = null;
                            run = null;
                            continue;
                        }
                        if (run == null)
                        {
                            run = new CParagraphRun(characterStyleRange, new List<object>());
                            current.Runs.Add(run);
                        }
                        run.Items.Add(content);
                    }
                }
                if (paragraphStyleRange.Paragraphs.Count == 0)
                {
                    AddParagraph(paragraphStyleRange);
                }
            }
        }

        /// <summary>
        /// Writes the story's items (the Story element is the part's own): each paragraph style range as its
        /// paragraphs, the other items as they were read.
        /// </summary>
        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            GetChildXML(resource, writer);
        }

        /// <summary>
        /// The item of the story that has the unique id, or null.
        /// </summary>
        public AResource FindItem(string uniqueId)
        {
            return FindItem(Items, uniqueId);
        }

        private CParagraph AddParagraph(CParaStyleRange paragraphStyleRange)
        {
            var paragraph = new CParagraph(paragraphStyleRange);
            paragraphStyleRange.Paragraphs.Add(paragraph);
            Paragraphs.Add(paragraph);
            return paragraph;
        }

        private static AResource FindItem(IList items, string uniqueId)
        {
            if (items == null)
            {
                return null;
            }
            foreach (var item in items.OfType<AResource>())
            {
                if (item.UniqueId == uniqueId)
                {
                    return item;
                }
                var found = FindItem((item as AItemContainer)?.Items, uniqueId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
