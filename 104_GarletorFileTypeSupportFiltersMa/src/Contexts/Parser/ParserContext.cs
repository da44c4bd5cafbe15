/*
 * Holds mutable parser state: indices, settings, the source encoding, collected sub paragraph
 * units, link reference definitions, a stack of HTML inlines and a stack of paragraph-unit
 * formatting groups. Most members are virtual, so they can be overridden.
 */
using System.Collections.Generic;
using System.Text;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser
{
	internal class ParserContext
	{
		// Private
		private readonly Stack<IFormattingGroup> _paragraphUnitFormatting;

		public ParserContext()
		{
			MatchingEndHtmlInlines = new Stack<HtmlInline>();
			_paragraphUnitFormatting = new Stack<IFormattingGroup>();
		}

		public virtual int BlockIndex { get; set; }
		public virtual int LinkReferenceStartIndex { get; set; }
		public int InlineIndex { get; set; }
		public virtual CommonSettings Settings { get; set; }
		public virtual Encoding OriginalEncoding { get; set; }
		public virtual List<IParagraphUnit> SubParagraphUnits { get; set; }
		public virtual LinkReferenceDefinitionGroup LinkReferenceDefinitionGroup { get; set; }
		public virtual Stack<HtmlInline> MatchingEndHtmlInlines { get; }

		/// <summary>
		/// Formatting groups nest, so each push needs a matching pop, and the current group is
		/// always the one pushed most recently.
		/// </summary>
		public virtual void PushParagraphUnitFormatting(IFormattingGroup formatting)
		{
			_paragraphUnitFormatting.Push(formatting);
		}

		public virtual void PopParagraphUnitFormatting()
		{
			_paragraphUnitFormatting.Pop();
		}

		public virtual IFormattingGroup GetCurrentParagraphUnitFormatting()
		{
			// Returns null instead of throwing when nothing has been pushed.
			return _paragraphUnitFormatting.Count > 0 ? _paragraphUnitFormatting.Peek() : null;
		}
	}
}
