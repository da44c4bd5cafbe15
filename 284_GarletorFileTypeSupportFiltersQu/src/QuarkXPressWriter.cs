/*
 * Gathers all output in memory as it arrives and writes the whole file once, at the end of input.
 * Tags go back exactly as read. Text gets a backslash before each of the four characters the
 * parser treats as markup, so reading the written file gives the same text again.
 */
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress
{
	/// <summary>
	/// Writes XPress Tags back: tags and structure as they were read, text with the characters tags use
	/// (&lt;, &gt;, \, @) escaped, in the file's encoding.
	/// </summary>
	internal class QuarkXPressWriter : AbstractNativeFileWriter, INativeContentCycleAware
	{
		private readonly StringBuilder _content = new StringBuilder();

		public void SetFileProperties(Framework.BilingualApi.IFileProperties properties)
		{
		}

		public void StartOfInput()
		{
		}

		public void EndOfInput()
		{
			Codepage codepage = OutputProperties.Encoding;
			// With a missing or unsupported output codepage this falls back to codepage 1252, the
			// same fallback the parser uses when reading.
			Encoding encoding = codepage != null && codepage.IsSupported ? codepage.Encoding : Encoding.GetEncoding(1252);
			// Passing false overwrites any existing output file rather than appending to it.
			using (var writer = new StreamWriter(OutputProperties.OutputFilePath, false, encoding))
			{
				writer.Write(_content.ToString());
			}
		}

		public override void StructureTag(IStructureTagProperties tagInfo)
		{
			_content.Append(tagInfo.TagContent);
		}

		public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
		{
			_content.Append(tagInfo.TagContent);
		}

		public override void InlineStartTag(IStartTagProperties tagInfo)
		{
			_content.Append(tagInfo.TagContent);
		}

		public override void InlineEndTag(IEndTagProperties tagInfo)
		{
			_content.Append(tagInfo.TagContent);
		}

		public override void Text(ITextProperties textInfo)
		{
			foreach (char character in textInfo.Text)
			{
				// For example, the text a<b is written as a\<b.
				if (character == '<' || character == '>' || character == '\\' || character == '@')
				{
					_content.Append('\\');
				}

				_content.Append(character);
			}
		}
	}
}
