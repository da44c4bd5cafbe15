using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.QuarkXPress.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagRubiText : BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagRubiText(string text)
			: base(text)
		{
		}

		/// <summary>
		/// Localizable ranges must be registered before the placeholder is emitted. IncludeWithText
		/// keeps the ruby tag in the same segment as its base text.
		/// </summary>
		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var tgProps = propertiesFactory.CreatePlaceholderTagProperties(TagContent);

			AddLocalizableStrings(ref tgProps, propertiesFactory);

			tgProps.DisplayText = ShortenDisplayText(TagContent);

			tgProps.SegmentationHint = SegmentationHint.IncludeWithText;

			output.InlinePlaceholderTag(tgProps);
		}

		/// <summary>
		/// 'Content before placing punctuation: < Ruby text '%s'(%p,%d,%f)[Other,None,1p63,0.5,100,0,0,0,1,0,0]
		/// 'Content after placing punctuation: < Ruby text '%s'(%p,%d,%f,%l)[Other,None,1p63,0.5,100,0,0,0,1,0,0]
		/// 'Between 2 brackets: the syntax is %p,%d,%f or %p,%d,%f,%l or just Text or nothing (empty string)
		/// </summary>
		/// <param name="props"></param>
		private void AddLocalizableStrings(ref IPlaceholderTagProperties props, IPropertiesFactory propertiesFactory)
		{
			// The four markers are searched backwards from the last "\\#132", so only the last
			// ruby annotation in the tag is exposed.
			if (!string.IsNullOrEmpty(TagContent))
			{
				//we will extract the text between '
				int endQuoteIndex = TagContent.LastIndexOf("\\#132", StringComparison.InvariantCultureIgnoreCase);
				int beginQuoteIndex = endQuoteIndex >= 0 ? TagContent.LastIndexOf("\\#", endQuoteIndex, StringComparison.Ordinal) : -1;

				//Fix case where beginQuoteIndex is -1
				int beginOpenBracketIndex = beginQuoteIndex >= 0 ? TagContent.LastIndexOf("\\#36", beginQuoteIndex, StringComparison.Ordinal) : -1; ;
				int openBracketIndex = beginOpenBracketIndex >= 0 ? TagContent.LastIndexOf("\\#68", beginOpenBracketIndex, StringComparison.Ordinal) : -1;

				//Edge case check: for all cases where > or ( or ) or < is not found in RubyText, closing tag will be marked as locked content(If closing tag is not there 
				if (openBracketIndex >= 0 && beginOpenBracketIndex > openBracketIndex && beginQuoteIndex > beginOpenBracketIndex && endQuoteIndex > beginQuoteIndex)
				{
					int intLength = "\\#68".Length;
					int escapeLength = "\\#".Length;

					//Skip the escape sequence and its digits before the quoted text
					beginQuoteIndex += escapeLength;
					// Skips the digits after "\\#" until the quoted text begins. Example:
					// "\\#39abc\\#132" starts the quote at "abc".
					while (beginQuoteIndex < endQuoteIndex && char.IsDigit(TagContent[beginQuoteIndex]))
					{
						beginQuoteIndex++;
					}

					//Extracting and localized 'text To be displayed', the text in ()
					int textRubiLength = beginOpenBracketIndex - openBracketIndex - intLength;
					string textRubiVal = TagContent.Substring(openBracketIndex + intLength, textRubiLength);
					if (!string.IsNullOrEmpty(textRubiVal))
					{
						// Offsets are positions in TagContent, so the content must not be changed
						// between parsing and writing back.
						QuarkXPressHelper.AddLocalizableString(openBracketIndex + intLength, textRubiVal.Length, ref props, propertiesFactory);
					}

					//Extracting and localized the quoted text
					int quotedLength = endQuoteIndex - beginQuoteIndex;
					string quotedVal = TagContent.Substring(beginQuoteIndex, quotedLength);
					// An empty quote adds no localizable range; the text in brackets can still be
					// translated on its own.
					if (!string.IsNullOrEmpty(quotedVal))
					{
						QuarkXPressHelper.AddLocalizableString(beginQuoteIndex, quotedVal.Length, ref props, propertiesFactory);
					}
				}
			}
		}
	}
}
