/*
 * Renders one fragment's segment as an HTML tree preview. TranslateContent finds the first Segment
 * in the fragment's content and lets the inherited visitor walk it, while the Handle overrides
 * append markup to the shared SigBuilder; the result is wrapped in a segment element and the
 * builder is cleared. Placeholders become single divs for comments, processing instructions or
 * self-closing tags. Tag pairs become nested divs, with their names and attributes pulled out of
 * the raw tag text by regex. Because all output goes through one builder field, a translation must
 * finish before another starts on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.SegmentUpdate;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview
{
	public class AbstractNodeTreePreviewSegmentTranslatorVisitor : AbstractSegmentTranslatorVisitor
	{
		/// <summary>
		/// Collects the preview markup for the segment being translated; it is emptied after each
		/// TranslateContent call so the next fragment starts clean.
		/// </summary>
		protected readonly StringBuilder SigBuilder = new StringBuilder();
		
		public SegmentTransformationResult TranslateContent(Fragment fragment)
		{
			// When no Segment is found, mu is null, nothing is visited and the result is an empty
			// segment element.
			var mu = GetSegment(FragmentHelpers.GetFragmentContent(fragment));
			mu?.AcceptVisitor(this);
			var segContent = string.Format("<segment>{0}</segment>", SigBuilder);
			// Clearing after the result string is built lets the same visitor instance be reused
			// for the next fragment.
			SigBuilder.Clear();
			return new SegmentTransformationResult { Html = segContent };
		}

		protected override void HandleText(string text)
		{
			SigBuilder.Append(Escape(text));
		}

		/// <summary>
		/// Depth-first search: returns the content itself if it is a Segment, otherwise the first
		/// Segment found inside containers in child order, or null when there is none.
		/// </summary>
		public static MarkupData GetSegment(MarkupData fragmentContent)
		{
			var seg = fragmentContent as Segment;
			if (seg != null) { return seg; }
			var markupContainer = fragmentContent as MarkupDataContainer;
			if (markupContainer != null)
			{
				foreach (var data in markupContainer)
				{
					var s = GetSegment(data);
					if (s != null)
					{
						return s;
					}
				}
			}
			return null;
		}

		protected override void HandlePlaceholder(PlaceholderTag tag)
		{
			var tagContent = tag.Definition.TagContent;
			if (tagContent.StartsWith("<!", StringComparison.Ordinal))
			{
				// Collapses whitespace runs to one space and strips comment delimiters and spaces
				// from both ends, so "<!--  a\n b -->" becomes "a b".
				var contents = WhiteSpaceRegex.Replace(tagContent, " ").Trim('<', '>', '!', '-', ' ');
				// Caps the shown text at 20 characters: a 25-character comment keeps its first 17
				// characters and gains "...", giving 20.
				if (contents.Length > 20) { contents = contents.Substring(0, 17) + "..."; }
				SigBuilder
					.Append("<div><span class=\"c\">")
					.Append("&lt;!-- " + Escape(contents) + " --&gt;")
					.Append("</span></div>");
				return;
			}
			if (tagContent.StartsWith("<?", StringComparison.Ordinal))
			{
				SigBuilder
					.Append("<div><span class=\"m\">")
					.Append(Escape(tagContent))
					.Append("</span></div>");
				return;
			}
			// Group 1 is the tag name after the opening bracket, e.g. "br" for "<br/>".
			var tagName = TagNameRegex.Match(tagContent).Groups[1].Value;
			SigBuilder
				.Append("<div><span class=\"m\">&lt;</span>")
				.Append("<span class=\"tt\">" + Escape(tagName) + "</span>");
			WritePlaceholderAttributes(tag);
			SigBuilder.Append("<span class=\"m\"> /&gt;</span></div>");
		}

		protected override void HandleTagPair(TagPair tagPair)
		{
			var startTagContent = tagPair.Definition.StartTagContent;
			var endTagContent = tagPair.Definition.EndTagContent;
			var tagStartName = Escape(TagNameRegex.Match(startTagContent).Groups[1].Value);
			var tagEndName = Escape(TagNameRegex.Match(endTagContent).Groups[1].Value);

			// If the tag only contains text and special NR spans i.e. it has no child element there is no
			// need to add the expand/collapse button.
			var hasElementChildren = tagPair.Children.All(c => c is TextMarkup || c.Metadata.ContainsKey("OriginalEmbeddedContent"));
			SigBuilder.Append("<div>");
			if (hasElementChildren)
			{
				SigBuilder
					.Append("<span class=\"m\">&lt;</span>")
					.Append("<span class=\"tt\">" + tagStartName + "</span>");
				WriteTagPairAttributes(tagPair);
				SigBuilder.Append("<span class=\"m\">&gt;</span>");
				SigBuilder.Append("<span>");
				// Children are visited between the start and end tag markup, so their output nests
				// in tree order.
				VisitChildren(tagPair);
				SigBuilder.Append("</span>");
				SigBuilder
					.Append("<span class=\"m\">&lt;/</span>")
					.Append("<span class=\"tt\">" + tagEndName + "</span>")
					.Append("<span class=\"m\">&gt;</span>");
			}
			else
			{
				// Other children get the collapsible layout: a dash span of class x before the
				// start tag, and the children inside a div of class e with the end tag under them.
				SigBuilder
					.Append("<span class=\"x\">–</span>")
					.Append("<span class=\"m\">&lt;</span>")
					.Append("<span class=\"tt\">" + tagStartName + "</span>");
				WriteTagPairAttributes(tagPair);
				SigBuilder.Append("<span class=\"m\">&gt;</span>");
				SigBuilder.Append("<div>");
				SigBuilder.Append("<div class=\"e\">");
				VisitChildren(tagPair);
				SigBuilder.Append("</div>");
				SigBuilder
					.Append("<span class=\"m\">&lt;/</span>")
					.Append("<span class=\"tt\">" + tagEndName + "</span>")
					.Append("<span class=\"m\">&gt;</span>");
				SigBuilder.Append("</div>");
			}
			SigBuilder.Append("</div>");
		}

		protected virtual void WriteTagPairAttributes(TagPair tagPair)
		{
			// Only name="value" pairs that are preceded by whitespace and have double-quoted
			// values match, so <a href="x" id="y"> yields (href, x) and (id, y).
			var attributes = TagAttributeRegex.Matches(tagPair.Definition.StartTagContent)
				.Cast<Match>()
				.Select(match =>
										new KeyValuePair<string, string>(match.Groups[1].Value, match.Groups[2].Value))
				.ToList();
			WriteAttributes(attributes);
		}

		protected virtual void WritePlaceholderAttributes(PlaceholderTag placeholderTag)
		{
			// Same parsing as for tag pairs, applied to the placeholder's whole tag content.
			var attributes = TagAttributeRegex.Matches(placeholderTag.Definition.TagContent)
				.Cast<Match>()
				.Select(match =>
					new KeyValuePair<string, string>(match.Groups[1].Value, match.Groups[2].Value))
				.ToList();
			WriteAttributes(attributes);
		}

		/// <summary>
		/// Writes each pair as a space-prefixed name, an equals sign and quote, the escaped value
		/// and a closing quote, each in its own classed span.
		/// </summary>
		protected virtual void WriteAttributes(List<KeyValuePair<string, string>> attributes)
		{
			foreach (var kvp in attributes)
			{
				SigBuilder
					.Append("<span class=\"tt\"> " + Escape(kvp.Key) + "</span>")
					.Append("<span class=\"m\">=\"</span>")
					.Append("<span class=\"at\">" + Escape(kvp.Value) + "</span>")
					.Append("<span class=\"m\">\"</span>");
			}
		}

		protected string Escape(string s)
		{
			// Newlines become spaces so the text stays on one line in the preview before it is
			// escaped.
			s = s.Replace('\n', ' ');
			return SegmentTransformerHelpers.EscapeHtmlSpecialCharacters(s);
		}

		private static readonly Regex WhiteSpaceRegex = new Regex(@"\s+");
		/// <summary>
		/// Skips an optional slash and whitespace after the bracket, then captures up to
		/// whitespace, a slash or a closing bracket, so "&lt;/p&gt;" and "&lt;p&gt;" both give "p".
		/// </summary>
		private static readonly Regex TagNameRegex = new Regex(@"</?\s*([^\s/>]*)");
		private static readonly Regex TagAttributeRegex = new Regex(@"\s+([^\s]*)=\""([^\""]*)\""");
	}
}
