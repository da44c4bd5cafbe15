/*
 * Turns the tag and text stream of one paragraph into paragraph parts filled with simple objects.
 * ParsePart is fed parts in order. A text style range start adds a ParagraphPart, and also opens a
 * new paragraph with its style, overrides and list state when isNewParagraphNeeded is set. Text
 * inside the range is split into text, symbol and break objects, which collect in elements until
 * the range end moves them into the last part. Breaks set isNewParagraphNeeded, which marks the
 * paragraph closed at the range end and makes the next range start build a fresh ParagraphParts
 * list.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
	class ParagraphParser
	{
		private StyleManager styleManager;
		private bool isInTextStyleRange;
		/// <summary>
		/// Objects gathered for the open text style range; they are moved out and the list is
		/// emptied at each range end.
		/// </summary>
		private IList<SimpleObject> elements;
		private Framework.Formatting.IFormattingItem fontName;
		/// <summary>
		/// Starts true so that the first range start creates ParagraphParts; set again whenever a
		/// break ends the paragraph.
		/// </summary>
		private bool isNewParagraphNeeded;
		/// <summary>
		/// True only until the first content of a range is handled, so prefix handling applies to
		/// the range's leading text alone.
		/// </summary>
		private bool isFirstContentInTxsr;

		public ParagraphParser(StyleManager styleManager, UserSettings settings)
		{
			this.styleManager = styleManager;
			Settings = settings;
			elements = new List<SimpleObject>();
			isNewParagraphNeeded = true;
		}

		public List<IParagraphPart> ParagraphParts { get; set; }

		public Framework.Formatting.IFormattingGroup ParagraphFormatting { get; private set; }
		public string ParagraphStyle { get; private set; }
		public string DefaultCharStyle { get; private set; }
		public string ParagraphOverrides { get; private set; }

		public bool IsParagraphClosed { get; private set; }
		public bool IsParagraphListItem { get; private set; }

		private UserSettings Settings { get; set; }

		public void ParsePart(XmlPart part)
		{
			// Text that arrives outside a text style range is dropped.
			if (part.Type == TagType.Text)
			{
				if (isInTextStyleRange)
				{
					ProcessText(part.Tag.Text);
				}
				return;
			}
			ProcessTags(part);
		}

		private void ProcessText(string text)
		{
			if (isFirstContentInTxsr)
			{
				// At the start of a range, text beginning with "e_" is handled as one prefixed
				// element rather than as literal text.
				if (text.StartsWith("e_", System.StringComparison.Ordinal))
				{
					ProcessEPrefixElement(text);
					isFirstContentInTxsr = false;
					return;
				}
				// Char style can contain text which contains string which causes paragraph break.
				// However, that string maybe stripped out from the attribute value, prefix in this case.
				text = StringHelper.RemovePrefix(text);
			}
			if (text.Length > 0)
			{
				// A split that yields one piece means no paragraph delimiter occurs, so the whole
				// text becomes a single element run.
				if (text.Split(FormattingRoutines.ParagraphDelim, System.StringSplitOptions.None).Length <= 1)
				{
					ProcessTextElement(text);
				}
				else
				{
					ParseTextToParagraphs(text);
				}
				// Only non-empty text ends the first-content state, so a leading piece that is
				// emptied by prefix removal leaves prefix handling to the next text.
				isFirstContentInTxsr = false;
			}
		}

		/// <summary>
		/// Emits the text before each delimiter, then a break carrying the index of the delimiter
		/// that matched. For "ab", delimiter 0, "cd": the first pass adds Text "ab" and BreakTag(0)
		/// and moves startIndex past the delimiter; the next search returns -1, and "cd" is
		/// processed as trailing text.
		/// </summary>
		private void ParseTextToParagraphs(string text)
		{
			int startIndex = 0;
			int delimiter = -1;
			string elementText = string.Empty;
			int pos = 0;
			while (pos > -1)
			{
				pos = StringHelper.FirstIndexOf(text, FormattingRoutines.ParagraphDelim, startIndex, out delimiter);
				if (pos > -1)
				{
					elementText = StringHelper.Cut(text, startIndex, pos - 1);
					if (elementText.Length > 0)
					{
						ProcessTextElement(elementText);
					}
					AddBreakElement(delimiter);
					// Skips the whole delimiter, whose length depends on which ParagraphDelim
					// entry matched.
					startIndex = pos + FormattingRoutines.ParagraphDelim[delimiter].Length;
				}
			}
			if (startIndex < text.Length)
			{
				elementText = StringHelper.Cut(text, startIndex, text.Length - 1);
				ProcessTextElement(elementText);
			}
			else
			{
				// The text ended on a delimiter, so the next range start must open a new
				// paragraph.
				isNewParagraphNeeded = true;
			}
		}

		private void ProcessTags(XmlPart part)
		{
			switch (part.Tag.TagID)
			{
				case TagsEnum.InstructionStart:
					AddReferenceElement(part.Tag.Text);
					isFirstContentInTxsr = false;
					break;

				case TagsEnum.Ace:
					AddAceElement(part.Tag.Text);
					isFirstContentInTxsr = false;
					break;

				case TagsEnum.TextStyleRangeStart:
					if (!Settings.ProcessKerningAndTracking)
					{
						// The pakm, pake and trak attributes are stripped before the tag text is
						// read for formatting or stored in the part.
						part.Tag.Text = StringHelper.RemoveAttribute(StringHelper.RemoveAttribute(StringHelper.RemoveAttribute(part.Tag.Text, "pakm"), "pake"), "trak");
					}
					// The range's font later decides whether its text becomes per-character
					// symbols.
					fontName = FormattingRoutines.GetFontNameFromCurrentFormatting(part.Tag.Text, styleManager);
					isInTextStyleRange = true;
					if (isNewParagraphNeeded)
					{
						// Opening a paragraph replaces ParagraphParts, so parts of the previous
						// paragraph are no longer reachable through this parser.
						StartNewParagraph(part.Tag.Text);
						isNewParagraphNeeded = false;
						IsParagraphClosed = false;
					}
					AddParagraphPart(part);
					isFirstContentInTxsr = true;
					break;

				case TagsEnum.TextStyleRangeEnd:
					isInTextStyleRange = false;
					AddElementsToParagraphPart();
					// A break seen in this range marks the paragraph closed once the range ends.
					if (isNewParagraphNeeded)
					{
						IsParagraphClosed = true;
					}
					break;
			}
		}

		private void AddParagraphPart(XmlPart part)
		{
			IParagraphPart paragraphPart = new ParagraphPart(part, styleManager);
			ParagraphParts.Add(paragraphPart);
		}

		/// <summary>
		/// The checks run in order: the literal "e_SPtv" first, then symbol lookup, then
		/// single-character text. Any other prefixed value becomes a break that also requests a new
		/// paragraph.
		/// </summary>
		private void ProcessEPrefixElement(string elementText)
		{
			if (elementText == "e_SPtv")
			{
				elements.Add(new EnumElement(elementText)); 
				return;
			}


			if (SpecSymbolManager.IsEPrefixSymbol(elementText))
			{
				AddESymbolElement(elementText);
				return;
			}

			char c;
			if (SpecSymbolManager.IsEPrefixText(elementText, out c))
			{
				AddTextElement(c.ToString());
				return;
			}

			AddBreakElement(elementText);
			isNewParagraphNeeded = true;
		}

		private void ProcessTextElement(string text)
		{
			// Text in a font listed in SpecialFonts is kept character by character with its font,
			// bypassing the normal symbol processing.
			if (fontName != null && SpecSymbolManager.SpecialFonts.Contains(fontName.StringValue))
			{
				ParseTextFontElement(text, fontName.StringValue);
				return;
			}
			elements.AddRange(SpecSymbolManager.ProcessText(text, Settings.ExtractDiscretionaryLineBreaks));
		}

		private void ParseTextFontElement(string text, string fontName)
		{
			string textPart = text;
			for (int i = 0; i < textPart.Length; i++)
			{
				char ch = textPart[i];
				AddCharSymbolElement(ch, fontName);
			}
		}

		private void StartNewParagraph(string partContent)
		{
			ParagraphParts = new List<IParagraphPart>();

			string paragraphStyle = FormattingRoutines.GetParagraphStyle(partContent);
			var formattingGroup = styleManager.GetParagraphFormatting(paragraphStyle);
			// If the style has no formatting group, ParagraphFormatting keeps the previous
			// paragraph's value. Cloning keeps changes to this paragraph's formatting off the
			// group that styleManager holds.
			if (formattingGroup != null)
			{
				ParagraphFormatting = (Framework.Formatting.IFormattingGroup)formattingGroup.Clone();
			}
			ParagraphStyle = FormattingRoutines.GetParagraphStyle(partContent);
		    DefaultCharStyle = styleManager.DefaultCharStyle;
		    ParagraphOverrides = FormattingRoutines.GetParagraphOverrides(partContent);

			// Runs after ParagraphFormatting is set, because IsListItem falls back to it.
			IsParagraphListItem = IsListItem(partContent);
		}

		private void AddTextElement(string text)
		{
			SimpleObject textElement = new Text(text);
			elements.Add(textElement);
		}

		private void AddBreakElement(int delimiter)
		{
			SimpleObject elementObject = new BreakTag(delimiter);
			elements.Add(elementObject);
		}

		private void AddBreakElement(string breakType)
		{
			SimpleObject elementObject = new BreakTag(breakType);
			elements.Add(elementObject);
		}

		private void AddReferenceElement(string referenceContent)
		{
			SimpleObject elementObject = new Reference(referenceContent);
			elements.Add(elementObject);
		}


		private void AddAceElement(string aceContent)
		{
			var reference = elements.LastOrDefault() as Reference;
			// The instruction "<?ACE 4?>" directly after a reference is attached to that
			// reference. Any other ACE, or one not following a reference, becomes its own element.
			if (reference != null && aceContent == "<?ACE 4?>")
			{
				reference.AddAce(aceContent);
			}
			else
			{
				var ace = new Ace(aceContent);
				elements.Add(ace);
			}
		}

		private void AddESymbolElement(string elementText)
		{
			var elementObject = new ESymbol(elementText);
			elements.Add(elementObject);
		}

		private void AddCharSymbolElement(char elementText, string font = null)
		{
			var charSymbol = new CharSymbol(elementText, font);
			elements.Add(charSymbol);
		}

		private void AddElementsToParagraphPart()
		{
			if (elements.Count > 0)
			{
				// Collected elements go into the part that was added at this range's start.
				ParagraphParts.Last().Elements.AddRange(elements);
			}
			else
			{
				// A range with no content removes the part added at its start, so empty ranges
				// leave no part behind.
				ParagraphParts.RemoveLast();
			}
			elements.Clear();
		}

		private bool IsListItem(string partContent)
		{
			// The part's own bnlt attribute takes precedence over the paragraph formatting's list
			// value. The paragraph counts as a list item when either source yields a value other
			// than "e_LTno".
			string attributeValue = StringHelper.AttributeValue(partContent, "bnlt", false);
			if (attributeValue == null)
			{
				var item = ParagraphFormatting.ParagraphListElementValue();
				if (item != null)
				{
					attributeValue = item.StringValue;
				}
			}
			return attributeValue != null && attributeValue != "e_LTno";
		}
	}
}
