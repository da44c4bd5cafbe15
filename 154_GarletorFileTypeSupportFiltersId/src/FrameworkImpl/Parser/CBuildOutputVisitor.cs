using System.Collections;
using System.IO;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Parser
{
    /// <summary>
    /// Rebuilds the IDML markup of the stories it visits (<see cref="Content"/>): each paragraph style range as its
    /// paragraphs, translated where they have a translation, and the items kept as they were. A document gives its
    /// stories that have been read, each in its Story element; a story gives the Story element's content.
    /// </summary>
    public class CBuildOutputVisitor : AbstractVisitor
    {
        private readonly StringWriter _content = new StringWriter();
        private SettingsCollection _settings;

        public override IFilterFactory Factory { get; set; }

        public override string Content => _content.ToString();

        public override void VisitDocument(CDocument document)
        {
            foreach (var item in document.Stories ?? new ArrayList())
            {
                var story = item as CStory;
                if (story?.Items == null)
                {
                    continue;
                }
                StartOfResource(story);
                story.Accept(this);
                EndOfResource(story);
            }
        }

        public override void VisitStory(CStory story)
        {
            _settings = (story.Parent as CDocument)?.Settings;
            foreach (var item in story.Items ?? new ArrayList())
            {
                (item as IVisitable)?.Accept(this);
            }
            VisitEndOfStory();
        }

        public override void VisitParagraphStyleRange(CParaStyleRange paragraphStyleRange)
        {
            foreach (var paragraph in paragraphStyleRange.Paragraphs)
            {
                paragraph.GetXML(_content, _settings);
            }
        }

        public override void VisitUnknownElement(CUnknownElement unknownElement)
        {
            _content.Write(unknownElement.TagContent);
        }

        public override void VisitEndOfStory()
        {
            _settings = null;
        }

        /// <summary>
        /// A story of a document opens with its Story element's start tag.
        /// </summary>
        public override void StartOfResource(AResource resource)
        {
            var story = resource as CStory;
            if (story?.TagContent != null)
            {
                _content.Write(story.TagContent.EndsWith("/>", System.StringComparison.Ordinal)
                    ? story.TagContent.Substring(0, story.TagContent.Length - 2) + ">"
                    : story.TagContent);
            }
        }

        public override void EndOfResource(AResource resource)
        {
            var story = resource as CStory;
            if (story?.TagContent != null)
            {
                _content.Write("</" + story.ElementName + ">");
            }
        }
    }
}
