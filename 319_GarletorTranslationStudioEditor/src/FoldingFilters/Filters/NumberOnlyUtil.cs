/*
 * Decides whether a segment consists of a single number. It runs a cheap first-character test and,
 * only when that passes, tokenizes the segment with the document's source or target tokenizer.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal static class NumberOnlyUtil
	{
		/// <summary>
		/// Returns true when the segment's first item renders as text starting with a Unicode
		/// numeric character. A null segment, an empty segment or empty text gives false.
		/// </summary>
		private static bool IsFirstCharNumber(ISegment segment)
		{
			if (segment == null)
			{
				return false;
			}
			if (segment.Count >= 1)
			{
				string text = segment[0].ToString();
				if (!string.IsNullOrEmpty(text) && char.IsNumber(text, 0))
				{
					return true;
				}
			}
			return false;
		}

		internal static bool IsNumberOnlySegment(ISegment segment, TranslatableDocument doc, bool isSource)
		{
			if (IsFirstCharNumber(segment))
			{
				CultureInfo culture = isSource ? doc.Descriptor.SourceLanguage.CultureInfo : doc.Descriptor.TargetLanguage.CultureInfo;
				Segment linguaSegment = TUConverter.BuildLinguaSegment((CultureCode)culture, segment, false, true, false);
				List<Token> tokens = isSource ? doc.SourceLanguageTokenizer.Tokenize(linguaSegment) : doc.TargetLanguageTokenizer.Tokenize(linguaSegment);
				// Requires exactly one token whose runtime type is NumberToken itself, since a
				// subclass instance fails the exact type comparison. A null token list also
				// returns false.
				if (tokens != null && tokens.Count == 1 && tokens[0].GetType().Equals(typeof(NumberToken)))
				{
					return true;
				}
			}
			return false;
		}
	}
}
