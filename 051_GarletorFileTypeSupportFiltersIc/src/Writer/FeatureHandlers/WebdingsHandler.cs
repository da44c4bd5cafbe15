/*
 * Turns symbol inline tags into plain text characters and sets the font of the character
 * formatting around them. Check keeps NeedDelay on only while the newest part is a symbol tag.
 * MoveTags walks the list once and remembers the last <cf tag. For each symbol, it sets the
 * AppliedFont of a directly preceding <cf tag, splits the formatting between adjacent symbols of
 * different fonts, and replaces the symbol with its character.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer.FeatureHandlers
{
	internal sealed class WebdingsHandler : IWriterFeatureHandler
	{
		private bool needDelayForWebdings;

		public WebdingsHandler()
		{
			needDelayForWebdings = false;
		}

		public bool NeedDelay
		{
			get { return needDelayForWebdings; }
		}

		public bool Check(List<WriterPart> list)
		{
			WriterPart part = list.Last();
			if (part.Type == TypeOutput.InLineTag && part.TagContent.StartsWith("<symbol ", StringComparison.Ordinal))
			{
				needDelayForWebdings = true;
			}
			else
			{
				needDelayForWebdings = false;
			}
			return false;
		}


		public void MoveTags(List<WriterPart> list)
		{
			int lastCfIndex = 0;
			string webdingsFont = null;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].TagContent.StartsWith("<cf", StringComparison.Ordinal))
				{
					lastCfIndex = i;
					continue;
				}
				if (list[i].TagContent.StartsWith("<symbol ", StringComparison.Ordinal))
				{
					string font = StringHelper.AttributeValue(list[i].TagContent, "font", "");
					// The first symbol's font is kept until two adjacent symbols change font.
					webdingsFont = webdingsFont ?? font;
					if (i > 0)
					{
						if (list[i - 1].TagContent.StartsWith("<cf", StringComparison.Ordinal))
						{
							if (string.IsNullOrEmpty(StringHelper.AttributeValue(list[i - 1].TagContent, "AppliedFont", "")))
							{
								// With no AppliedFont, the attribute goes just before the last
								// character of the tag: <cf> becomes <cf AppliedFont="F">.
								list[lastCfIndex].TagContent = list[lastCfIndex].TagContent.Insert(list[i - 1].TagContent.Length - 1,
																  string.Format(CultureInfo.InvariantCulture,
																					" AppliedFont=\"{0}\"",
																					webdingsFont));
							}
							else
							{
								list[lastCfIndex].TagContent = StringHelper.ReplaceAttribute(list[lastCfIndex].TagContent, "AppliedFont", webdingsFont);
							}
						}
						else
						{
							if (list[i - 1].TagContent.StartsWith("<symbol ", StringComparison.Ordinal))
							{
								// The formatting is closed and reopened between two symbols of
								// different fonts; i moves twice so it still points at the symbol.
								if (webdingsFont != font)
								{
									WriterPart cfEndPart = new WriterPart(TypeOutput.EndFormattingTag, "</cf>");
									list.Insert(i, cfEndPart);
									i++;
									WriterPart cfStartPart = new WriterPart(TypeOutput.StartFormattingTag, "<cf>");
									list.Insert(i, cfStartPart);
									i++;
									webdingsFont = font;
								}
							}
						}
					}

					// The value attribute is hexadecimal: value 41 gives 65, the character A.
					int decCode = Convert.ToInt32(StringHelper.AttributeValue(list[i].TagContent, "value", ""), 16);
                    string srt = Char.ConvertFromUtf32(decCode);
                    list[i] = new WriterPart(TypeOutput.Text, srt);
				}
			}
		}

	}
}
