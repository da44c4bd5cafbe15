/*
 * Writes an admonition block back out as Markdown text. The output is the repeated opening
 * character, the spaces and the type, any CSS classes, and a quoted title. The content follows
 * either fenced and closed with ":::", or indented by four spaces on every line. Indentation works
 * by rewriting each literal inline's content in place, so rendering changes the block's inline
 * tree. The block's newline is forced to a line feed first, and the block ends using the
 * renderer's empty-line option for code blocks.
 */
using System.Linq;
using System.Text.RegularExpressions;

using Markdig.Helpers;
using Markdig.Renderers.Normalize;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using LiteralInline = Markdig.Syntax.Inlines.LiteralInline;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Admonitions
{
	internal class AdmonitionRenderer : NormalizeObjectRenderer<AdmonitionBlock>
	{
		/// <summary>
		/// For example, opening character ':' gives ":::".
		/// </summary>
		private const int NumberOfOpeningCharacters = 3;
		protected override void Write(NormalizeRenderer renderer, AdmonitionBlock admonitionBlock)
		{
			admonitionBlock.NewLine = NewLine.LineFeed;

			WriteOpeningSequence(renderer, admonitionBlock);
			WriteType(renderer, admonitionBlock);
			WriteCssClasses(renderer, admonitionBlock);
			WriteTitle(renderer, admonitionBlock);
			WriteContent(renderer, admonitionBlock);

			renderer.FinishBlock(renderer.Options.EmptyLineAfterCodeBlock);
		}

		private static void WriteOpeningSequence(NormalizeRenderer renderer, AdmonitionBlock admonitionBlock)
		{
			var openingSequence = new string(admonitionBlock.OpeningCharacter, NumberOfOpeningCharacters);
			renderer.Write(openingSequence);
		}

		private static void WriteType(NormalizeRenderer renderer, AdmonitionBlock admonitionBlock)
		{
			// Keeps the original spacing; for example, two spaces and type "note" give ":::
			// note".
			for (var i = 0; i < admonitionBlock.NumberOfSpacesAfterOpening; i++)
			{
				renderer.Write(' ');
			}

			renderer.Write(admonitionBlock.Type);
		}

		private static void WriteCssClasses(NormalizeRenderer renderer, AdmonitionBlock admonitionBlock)
		{
			if (!admonitionBlock.CssClasses.Any())
				return;

			renderer.Write(' ').Write(string.Join(" ", admonitionBlock.CssClasses));
		}

		private static void WriteTitle(NormalizeRenderer renderer, AdmonitionBlock admonitionBlock)
		{
			// Only an exactly empty title is skipped.
			if (admonitionBlock.Title == string.Empty)
				return;

			renderer.Write(' ').Write("\"" + admonitionBlock.Title + "\"");
		}

		private static void WriteContent(NormalizeRenderer renderer, AdmonitionBlock admonitionBlock)
		{
			if (admonitionBlock.IsFenced)
			{
				WriteFencedAdmonitionContent(renderer, admonitionBlock);
				return;
			}

			WriteIndentedAdmonitionContent(renderer, admonitionBlock);
		}

		private static void WriteIndentedAdmonitionContent(NormalizeRenderer renderer, LeafBlock admonitionBlock)
		{
			renderer.WriteLine();
			// This covers the first line only; later lines get their indent from the line-break
			// replacement.
			renderer.Write("    ");
			AddIndentation(admonitionBlock, indent: true);
			renderer.WriteLeafInline(admonitionBlock);
		}

		private static void WriteFencedAdmonitionContent(NormalizeRenderer renderer, AdmonitionBlock admonitionBlock)
		{
			renderer.WriteLine();
			renderer.WriteLeafInline(admonitionBlock);
			renderer.WriteLine();
			renderer.Write(":::");
		}

		private static void AddIndentation(LeafBlock admonitionBlock, bool indent)
		{
			if (admonitionBlock.Inline == null)
				return;

			// The type must match exactly, so subclasses of LiteralInline are left unchanged.
			foreach (var child in admonitionBlock.Inline.Where(child => child.GetType() == typeof(LiteralInline)))
				ReplaceLineBreak(child as LiteralInline, indent);
		}

		private static void ReplaceLineBreak(LiteralInline literalInline, bool indent)
		{
			// Each CR LF, LF or CR becomes LF plus four spaces; "a\r\nb" becomes "a\n    b".
			// Because the content is replaced in place, rendering the same block again adds more
			// indentation.
			literalInline.Content = new StringSlice(Regex.Replace(literalInline.Content.ToString(), "\\r\\n|\\n|\\r",
				"\n" + (indent ? "    " : string.Empty)));
		}
	}
}
