/*
 * Converts a FontStyle attribute in a markup string into bold, italic or custom font-style
 * formatting items, and writes those items back as attributes. StringToFormatting reads the
 * FontStyle value. It maps the four known values to bold and italic items, and keeps any other
 * value as an "attribFontStyle" item. When only bold or only italic is set, it checks the style
 * manager's current paragraph formatting and cancels the other style if the paragraph has it.
 * FormattingToString writes the bold, italic and fontstyle attributes back from those items.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
	/// <summary>
	/// Attribute conerter for formatting.
	/// </summary>
	internal sealed class FontStyleFormattingConverter : IFormattingConverter
	{
		#region Properties
			public IEnumerable<string> AttributesToRemove
			{
				get
				{
					yield return "FontStyle";		
				}
			}
		
			public IEnumerable<string> FormattingToRemove
			{
				get
				{
					yield return Garletor.FileTypeSupport.Framework.Formatting.Bold.Name;
					yield return Garletor.FileTypeSupport.Framework.Formatting.Italic.Name;
					// This key must match the one StringToFormatting adds and FormattingToString
					// reads for unrecognized font styles.
					yield return "attribFontStyle";
				}
			}
			
			public string AlwaysDisplayFormatting
			{
				get
				{
					return "fontstyle";
				}
			}
		#endregion
		#region Method
			public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
			{
				if (formatting.ContainsKey(Garletor.FileTypeSupport.Framework.Formatting.Bold.Name))
				{
					// The comparison is exact, so any stored value other than "True", including
					// "true", writes bold="false".
					if (formatting[Garletor.FileTypeSupport.Framework.Formatting.Bold.Name].StringValue == "True")	
					{
						stringTag.Append(" bold=\"true\"");
					}
					else
					{
						stringTag.Append(" bold=\"false\"");
					}
				}

				if (formatting.ContainsKey(Garletor.FileTypeSupport.Framework.Formatting.Italic.Name))
				{
					if (formatting[Garletor.FileTypeSupport.Framework.Formatting.Italic.Name].StringValue == "True")	
					{
						stringTag.Append(" italic=\"true\"");
					}
					else
					{
						stringTag.Append(" italic=\"false\"");
					}
				}
							
				if (formatting.ContainsKey("attribFontStyle"))	
				{
					// The stored style is written back verbatim, so FontStyle="Semibold" comes
					// back as fontstyle="Semibold".
					stringTag.AppendFormat(CultureInfo.InvariantCulture, " fontstyle=\"{0}\"", formatting["attribFontStyle"].StringValue);
				}
			}
		
		
			public void StringToFormatting(string formattingString, IFormattingGroup formatting, StylesManager styleManager, IFormattingItemFactory formattingFactory)
			{
				string fontStyle = StringHelper.AttributeValue(formattingString, "FontStyle", "");
				// A missing or empty value adds no formatting at all.
				if (String.IsNullOrEmpty(fontStyle)) return;
				if (fontStyle == "Bold")	
				{
					formatting.Add(formattingFactory.Bold());
					// Bold alone must override italic that the current paragraph formatting
					// supplies. With an italic paragraph, FontStyle="Bold" yields Bold plus
					// NoItalic. Without paragraph formatting, only Bold is added.
					Italic italic = styleManager.CurrentParagraphFormatting == null ? null : styleManager.CurrentParagraphFormatting.ItalicValue();
					if (null != italic && italic.Value)
					{
						formatting.Add(formattingFactory.NoItalic());
					}
				}
				else if (fontStyle == "Italic")
				{
					formatting.Add(formattingFactory.Italic());
					// This mirrors the Bold case: an inherited paragraph bold is cancelled with
					// NoBold.
					Bold bold = styleManager.CurrentParagraphFormatting == null ? null : styleManager.CurrentParagraphFormatting.BoldValue();
					if (null != bold && bold.Value)
					{
						formatting.Add(formattingFactory.NoBold());
					}
				}
				else if (fontStyle == "Bold Italic")	
				{
					formatting.Add(formattingFactory.Bold());
					formatting.Add(formattingFactory.Italic());
				}
				else if (fontStyle == "Regular")	
				{
					// Regular sets both styles off explicitly, so paragraph-level bold or italic
					// does not show through.
					formatting.Add(formattingFactory.NoBold());
					formatting.Add(formattingFactory.NoItalic());
				}
				else	
				{
					// The comparisons are case-sensitive, so values such as "bold" or "Semibold"
					// end up here as custom items.
					formatting.Add(formattingFactory.Other("attribFontStyle", fontStyle));
				}
			}
		#endregion
	}
}
