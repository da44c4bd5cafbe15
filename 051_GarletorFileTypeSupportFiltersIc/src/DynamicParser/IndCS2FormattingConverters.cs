/*
 * Four converters translate strikethrough, text position, capitalization and font size between
 * framework formatting groups and attribute strings. Each one lists the source attribute it reads
 * and the formatting names it covers, and returns null for AlwaysDisplayFormatting.
 * FormattingToString appends lowercase attributes (striked, position, case, fontsize) to a
 * StringBuilder. StringToFormatting reads the source attributes (StrikeThru, Position,
 * Capitalization, PointSize) from a string and adds matching items to the group. The converters
 * share no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
	/// <summary>
	/// FormattingConverter for Formatting_FallOut
	/// </summary>
	internal sealed class StrikethroughFormattingConverter : IFormattingConverter, IFormattingToStringConverter, IFormattingFromStringConverter
	{
		#region IFormattingConverter Members

		/// <summary>
		/// Yields the one source attribute that StringToFormatting looks for.
		/// </summary>
		public IEnumerable<string> AttributesToRemove
		{
			get { yield return "StrikeThru"; }
		}

		/// <summary>
		/// Yields two names: the framework Strikethrough name and propStrikeThroughType.
		/// </summary>
		public IEnumerable<string> FormattingToRemove
		{
			get
			{
				yield return Garletor.FileTypeSupport.Framework.Formatting.Strikethrough.Name;
				yield return "propStrikeThroughType";
			}
		}

		public string AlwaysDisplayFormatting
		{
			get { return null; }
		}

		#endregion

		#region IFormattingToStringConverter Members

		public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
		{
			// Nothing is appended when the group has no Strikethrough entry, so an absent entry
			// stays distinct from an explicit false, which appends striked="false".
			if (formatting.ContainsKey(Garletor.FileTypeSupport.Framework.Formatting.Strikethrough.Name))
			{
				// The == operator compares ordinally and is case-sensitive against
				// Boolean.TrueString ("True"), so any other spelling takes the false branch.
				if (formatting[Strikethrough.Name].StringValue == Boolean.TrueString)
				{
					// When a StrikeThroughType property is present, its stroke style is written in
					// place of the plain true.
					if (formatting.ContainsUnknownProperty("StrikeThroughType"))
					{
						string strStrikeThroughTypeValue = formatting.UnknownPropertyValue("StrikeThroughType");
						strStrikeThroughTypeValue = strStrikeThroughTypeValue.ExtractValue();
						// The prefix is stripped after extraction, so an extracted value of
						// StrokeStyle/$ID/Dashed becomes striked="Dashed".
						stringTag.AppendFormat(CultureInfo.InvariantCulture, " striked=\"{0}\"",
											   strStrikeThroughTypeValue.Replace("StrokeStyle/$ID/", string.Empty));
					}
					else
						stringTag.Append(" striked=\"true\"");
				}
				else
					stringTag.Append(" striked=\"false\"");

			}
		}

		#endregion

		#region IFormattingFromStringConverter Members

		public void StringToFormatting(string formattingString, IFormattingGroup formatting, StylesManager styleManager, IFormattingItemFactory formattingFactory)
		{
			// This is an ordinal substring search for the exact quoted text. If neither text is
			// found, nothing is added. If both appear, the true branch wins because it is tested
			// first.
			if (formattingString.IndexOf("StrikeThru=\"true\"", StringComparison.Ordinal) != -1)
				formatting.Add(formattingFactory.Strikethrough());
			else if (formattingString.IndexOf("StrikeThru=\"false\"", StringComparison.Ordinal) != -1)
				formatting.Add(formattingFactory.NoStrikethrough());
		}

		#endregion
	}

	/// <summary>
	/// FormattingConverter for Formatting_SuppScript
	/// </summary>
	internal sealed class PositionFormattingConverter : IFormattingConverter, IFormattingToStringConverter, IFormattingFromStringConverter
	{
		#region IFormattingConverter Members

		public IEnumerable<string> AttributesToRemove
		{
			get { yield return "Position"; }
		}

		public IEnumerable<string> FormattingToRemove
		{
			get { yield return TextPosition.Name; }
		}

		public string AlwaysDisplayFormatting
		{
			get { return null; }
		}

		#endregion

		#region IFormattingToStringConverter Members

		public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
		{
			// A null result means the group has no text position, and nothing is appended.
			TextPosition textPosition = formatting.TextPositionValue();
			if (textPosition != null)
			{
				// StringValue is matched against the SuperSub enum member names. Any other value
				// appends nothing.
				if (textPosition.StringValue == TextPosition.SuperSub.Subscript.ToString())
					stringTag.Append(" position=\"subscript\"");
				else if (textPosition.StringValue == TextPosition.SuperSub.Superscript.ToString())
					stringTag.Append(" position=\"superscript\"");
                else if (textPosition.StringValue == TextPosition.SuperSub.Normal.ToString())
                    stringTag.Append(" position=\"normal\"");
			}
		}

		#endregion

		#region IFormattingFromStringConverter Members

		public void StringToFormatting(string formattingString, IFormattingGroup formatting, StylesManager styleManager, IFormattingItemFactory formattingFactory)
		{
			// null is passed as the fallback, so a null result is treated as a missing attribute.
			string attribPosition = formattingString.AttributeValue("Position", null);
			if (attribPosition != null)
			{
				// Only these three values become a TextPosition item. Every non-null value,
				// including unrecognised ones, is still kept below as an Other item keyed
				// attribPosition.
				if (attribPosition == "Superscript" || attribPosition == "Subscript" || attribPosition == "Normal")
				{
					IFormattingItem item = formattingFactory.TextPosition(attribPosition);
					formatting.Add("TextPosition", item);
				}
				formatting.Add(formattingFactory.Other("attribPosition", attribPosition));
			}
		}

		#endregion
	}

	/// <summary>
	/// FormattingConverter for Formatting_SmallCaps
	/// </summary>
	internal sealed class CapitalizationFormattingConverter : IFormattingConverter, IFormattingToStringConverter, IFormattingFromStringConverter
	{
		#region IFormattingConverter Members

		public IEnumerable<string> AttributesToRemove
		{
			get { yield return "Capitalization"; }
		}

		/// <summary>
		/// Yields no formatting names.
		/// </summary>
		public IEnumerable<string> FormattingToRemove
		{
			get { yield break; }
		}

		public string AlwaysDisplayFormatting
		{
			get { return null; }
		}

		#endregion

		#region IFormattingToStringConveter Members

		public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
		{
			// Capitalization values are written back verbatim, so AllCaps becomes case="AllCaps".
			// CapToSmallCap is accepted when reading but is never written out.
			if (formatting.ContainsKey("Capitalization"))
			{
				string value = formatting["Capitalization"].StringValue;
				if (value != "CapToSmallCap")
					stringTag.AppendFormat(CultureInfo.InvariantCulture, " case=\"{0}\"", value);
			}
		}
		#endregion

		#region IFormattingFromStringConveter Members

		public void StringToFormatting(string formattingString, IFormattingGroup formatting, StylesManager styleManager,  IFormattingItemFactory formattingFactory)
		{
			string strSupportedCaseValue = formattingString.AttributeValue("Capitalization", null);
			// Null and empty values are skipped. Values outside the four accepted names are
			// dropped without adding anything.
			if (!string.IsNullOrEmpty(strSupportedCaseValue))
			{
                if (strSupportedCaseValue == "SmallCaps" || strSupportedCaseValue == "AllCaps" || strSupportedCaseValue == "Normal" || strSupportedCaseValue == "CapToSmallCap")
                {
                    formatting.Add(formattingFactory.Other("Capitalization", strSupportedCaseValue));
                }
			}
		}

		#endregion
	}

	// FormattingConverter for Formatting_FontSize
	internal sealed class FontSizeFormattingConverter : IFormattingConverter, IFormattingToStringConverter,IFormattingFromStringConverter
	{
		#region IFormattingConverter Members

		public IEnumerable<string> AttributesToRemove
		{
			get { yield return "PointSize"; }
		}

		public IEnumerable<string> FormattingToRemove
		{
			get { yield return Framework.Formatting.FontSize.Name; }
		}

		public string AlwaysDisplayFormatting
		{
			get { return null; }
		}

		#endregion
		#region IFormattingToStringConverter Members

		public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
		{
			// The stored StringValue is copied unchanged into the fontsize attribute.
			if (formatting.ContainsKey(Framework.Formatting.FontSize.Name))
				stringTag.AppendFormat(CultureInfo.InvariantCulture, " fontsize=\"{0}\"", formatting[Framework.Formatting.FontSize.Name].StringValue);
		}
		#endregion

		#region IFormattingFromStringConverter Members

		public void StringToFormatting(string formattingString, IFormattingGroup formatting, StylesManager styleManager, IFormattingItemFactory formattingFactory)
		{
			// The fallback is an empty string, so the length check treats a missing attribute and
			// an empty one alike. The raw text, such as "12", goes to the factory unparsed.
			string strFontSizeValue = formattingString.AttributeValue("PointSize", "");
			if (strFontSizeValue.Length > 0)
			{
				IFormattingItem item = formattingFactory.FontSize(strFontSizeValue);
				formatting.Add(item);
			}
		}
		#endregion
	}
}
