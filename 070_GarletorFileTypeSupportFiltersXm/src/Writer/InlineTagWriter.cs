using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AdvancedNesting;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// Writes the content of a paragraph as XML: tags as their tag content, text escaped (and with
	/// the characters the entity settings write as entities), locked content and segments as what
	/// they hold, deleted revisions not at all. Of an interrupted tag pair, the original writes
	/// only its start tag and the end copy only its end tag.
	/// </summary>
	public class InlineTagWriter : IMarkupDataVisitor
	{
		private readonly XmlWriterContext _xmlWriterContext;
		private readonly EntityContext _entityContext;

		public InlineTagWriter(XmlWriterContext xmlWriterContext, EntityContext entityContext)
		{
			_xmlWriterContext = xmlWriterContext;
			_entityContext = entityContext;
		}

		public void WriteParagraph(IEnumerable<IAbstractMarkupData> paragraph)
		{
			VisitChildren(paragraph);
		}

		/// <summary>
		/// Text as XML text: '&amp;' and '&lt;' always escaped, '&gt;' where it would end "]]&gt;".
		/// </summary>
		public string EscapeText(string text)
		{
			var builder = new StringBuilder(text.Length);
			for (var index = 0; index < text.Length; index++)
			{
				var character = text[index];
				switch (character)
				{
					case '&':
						builder.Append("&amp;");
						continue;
					case '<':
						builder.Append("&lt;");
						continue;
					case '>' when index >= 2 && text[index - 1] == ']' && text[index - 2] == ']':
						builder.Append("&gt;");
						continue;
				}
				var entity = _entityContext.GetEntityToWrite(character);
				if (entity != null)
				{
					builder.Append('&').Append(entity).Append(';');
				}
				else
				{
					builder.Append(character);
				}
			}
			return builder.ToString();
		}

		public virtual void VisitTagPair(ITagPair tagPair)
		{
			if (AdvancedNestingConstants.IsOriginalOrNotInterrupted(tagPair))
			{
				_xmlWriterContext.XmlNodeWriterService.WriteRawXml(tagPair.StartTagProperties.TagContent);
			}
			VisitChildren(tagPair);
			if (AdvancedNestingConstants.IsEndCloneOrNotInterrupted(tagPair))
			{
				_xmlWriterContext.XmlNodeWriterService.WriteRawXml(tagPair.EndTagProperties.TagContent);
			}
		}

		public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			_xmlWriterContext.XmlNodeWriterService.WritePlaceholder(tag.Properties.TagContent);
		}

		public virtual void VisitText(IText text)
		{
			_xmlWriterContext.XmlNodeWriterService.WriteText(EscapeText(text.Properties.Text));
		}

		public virtual void VisitSegment(ISegment segment)
		{
			VisitChildren(segment);
		}

		public void VisitLocationMarker(ILocationMarker location)
		{
		}

		public void VisitCommentMarker(ICommentMarker commentMarker)
		{
			VisitChildren(commentMarker);
		}

		public void VisitOtherMarker(IOtherMarker marker)
		{
			VisitChildren(marker);
		}

		public void VisitLockedContent(ILockedContent lockedContent)
		{
			VisitChildren(lockedContent.Content);
		}

		public void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			if (revisionMarker.IsDelete())
			{
				return;
			}
			VisitChildren(revisionMarker);
		}

		private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
		{
			foreach (var item in container.ToList())
			{
				item.AcceptVisitor(this);
			}
		}
	}
}
