using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.QuarkXPress.Common;
using Garletor.FileTypeSupport.Filters.QuarkXPress.Entities;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress
{
	/// <summary>
	/// Reads XPress Tags: each line is a paragraph. The header (version and encoding) and the style sheet
	/// definitions (@Name=…) stand outside the text; a paragraph's style (@Name:) and its tags
	/// (&lt;…&gt;) become placeholders and the rest translatable text, with the escaped characters
	/// (\&lt;, \&gt;, \\, \@) read as the characters they stand for.
	/// </summary>
	internal class QuarkXPressParser : AbstractNativeFileParser, INativeContentCycleAware
	{
		private IFileProperties _fileProperties;

		public void SetFileProperties(IFileProperties properties)
		{
			_fileProperties = properties;
		}

		public void StartOfInput()
		{
		}

		public void EndOfInput()
		{
		}

		protected override bool DuringParsing()
		{
			var conversionProperties = _fileProperties.FileConversionProperties;
			var codepage = conversionProperties.OriginalEncoding;
			Encoding encoding = codepage != null && codepage.IsSupported ? codepage.Encoding : Encoding.GetEncoding(1252);
			string content = File.ReadAllText(conversionProperties.InputFilePath, encoding);

			bool isFirstLine = true;
			int index = 0;
			while (index < content.Length)
			{
				int lineEnd = content.IndexOfAny(new[] { '\r', '\n' }, index);
				if (lineEnd < 0)
				{
					lineEnd = content.Length;
				}

				int breakEnd = lineEnd;
				if (breakEnd < content.Length)
				{
					breakEnd += content[breakEnd] == '\r' && breakEnd + 1 < content.Length && content[breakEnd + 1] == '\n' ? 2 : 1;
				}

				foreach (BasicTag tag in ReadParagraph(content.Substring(index, lineEnd - index), isFirstLine))
				{
					tag.Parse(Output, PropertiesFactory);
				}

				if (breakEnd > lineEnd)
				{
					new TagStyleDefinition(content.Substring(lineEnd, breakEnd - lineEnd)).Parse(Output, PropertiesFactory);
				}

				isFirstLine = false;
				index = breakEnd;
			}

			OnProgress(100);
			return false;
		}

		/// <summary>
		/// The pieces of one line: a header or style sheet definition whole; else its paragraph style,
		/// tags and text.
		/// </summary>
		internal static IEnumerable<BasicTag> ReadParagraph(string line, bool isFirstLine)
		{
			if (line.Length == 0)
			{
				yield break;
			}

			if ((isFirstLine && QuarkConstants.VersionRegex.IsMatch(line) && line.StartsWith("<v", StringComparison.Ordinal)) || IsStyleSheetDefinition(line))
			{
				yield return new TagStyleDefinition(line);
				yield break;
			}

			int index = 0;
			if (line[0] == '@')
			{
				int styleEnd = line.IndexOf(':');
				if (styleEnd > 0)
				{
					yield return new TagParagraphStyle(line.Substring(0, styleEnd + 1));
					index = styleEnd + 1;
				}
			}

			var text = new StringBuilder();
			while (index < line.Length)
			{
				char current = line[index];
				if (current == '\\' && index + 1 < line.Length)
				{
					text.Append(line[index + 1]);
					index += 2;
				}
				else if (current == '<')
				{
					if (text.Length > 0)
					{
						yield return new TagText(text.ToString());
						text.Clear();
					}

					int tagEnd = TagEnd(line, index);
					yield return CreateTag(line.Substring(index, tagEnd - index));
					index = tagEnd;
				}
				else
				{
					text.Append(current);
					index++;
				}
			}

			if (text.Length > 0)
			{
				yield return new TagText(text.ToString());
			}
		}

		/// <summary>
		/// A style sheet definition: @Name= before any colon.
		/// </summary>
		private static bool IsStyleSheetDefinition(string line)
		{
			if (line[0] != '@')
			{
				return false;
			}

			int equals = line.IndexOf('=');
			int colon = line.IndexOf(':');
			return equals > 0 && (colon < 0 || equals < colon);
		}

		/// <summary>
		/// Where the tag starting at start ends: after its closing bracket, quoted values and the
		/// character after a backslash (&lt;\&gt;&gt;) not counting; the line's end for an open tag.
		/// </summary>
		private static int TagEnd(string line, int start)
		{
			bool quoted = false;
			for (int index = start + 1; index < line.Length; index++)
			{
				char current = line[index];
				if (current == '\\' && !quoted)
				{
					index++;
				}
				else if (current == '"')
				{
					quoted = !quoted;
				}
				else if (current == '>' && !quoted)
				{
					return index + 1;
				}
			}

			return line.Length;
		}

		/// <summary>
		/// The kind of a tag from its start.
		/// </summary>
		private static BasicTag CreateTag(string tag)
		{
			if (tag.StartsWith("<\\#", StringComparison.Ordinal))
			{
				return new TagDecimal(tag);
			}

			if (tag.StartsWith("<oC", StringComparison.Ordinal))
			{
				return new TagGlyph(tag);
			}

			if (tag.StartsWith("<DC", StringComparison.Ordinal))
			{
				return new TagUnencodedGlyph(tag);
			}

			if (tag.StartsWith("<\\$", StringComparison.Ordinal))
			{
				return new TagTranscodingSequence(tag);
			}

			if (tag.StartsWith("<o(", StringComparison.Ordinal))
			{
				return new TagOpenType(tag);
			}

			if (tag.StartsWith("<c", StringComparison.Ordinal))
			{
				return new TagCustomColor(tag);
			}

			if (tag.StartsWith("<A", StringComparison.Ordinal))
			{
				return new TagHyperlink(tag);
			}

			if (tag.StartsWith("<R", StringComparison.Ordinal))
			{
				return new TagRubiText(tag);
			}

			if (tag.StartsWith("<G", StringComparison.Ordinal))
			{
				return new TagGroupedChars(tag);
			}

			return new TagUnknown(tag);
		}
	}
}
