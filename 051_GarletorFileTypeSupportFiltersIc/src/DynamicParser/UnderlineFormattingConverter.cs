/*
 * Converts an Underline attribute in a markup string into underline formatting items, and writes
 * them back as an underline attribute. StringToFormatting only recognizes the literal true and
 * false forms. FormattingToString writes the state as true or false. When an UnderlineType
 * property is present, it writes the stroke style name instead of true.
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
	internal sealed class UnderlineFormattingConverter : IFormattingConverter
	{
		#region Properties
			public IEnumerable<string> AttributesToRemove
			{
				get
				{
					yield return Garletor.FileTypeSupport.Framework.Formatting.Underline.Name;
				}
			}
		
			public IEnumerable<string> FormattingToRemove
			{
				get
				{
					yield return Garletor.FileTypeSupport.Framework.Formatting.Underline.Name;
					yield return "propUnderlineType";
				}
			}
			
			public string AlwaysDisplayFormatting
			{
				get
				{
					return null;
				}
			}
		#endregion
		#region Method
			public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
			{
				if (formatting.ContainsKey(Garletor.FileTypeSupport.Framework.Formatting.Underline.Name)) 
				{
					if (formatting[Garletor.FileTypeSupport.Framework.Formatting.Underline.Name].StringValue == "True")	
					{
						// For an extracted value of "StrokeStyle/$ID/Dashed", removing the prefix
						// gives underline="Dashed".
						if (formatting.ContainsUnknownProperty("UnderlineType")) 
						{
							string value = formatting.UnknownPropertyValue("UnderlineType");
							value = StringHelper.ExtractValue(value);
							
							stringTag.AppendFormat(CultureInfo.InvariantCulture, " underline=\"{0}\"", value.Replace("StrokeStyle/$ID/", string.Empty));
						}
						else 
						{
							stringTag.Append(" underline=\"true\"");
						}
					}
					else 
					{
						// Any stored value other than the exact string "True" is written as false.
						stringTag.Append(" underline=\"false\"");
					}
				}
			}
		
		
			public void StringToFormatting(string formattingString, IFormattingGroup formatting, StylesManager styleManager, IFormattingItemFactory formattingFactory)
			{
				// This is an ordinal, case-sensitive substring search, and the true form is
				// checked first. Underline="TRUE" therefore matches neither form and adds nothing.
				// A string containing both forms yields Underline.
				if (formattingString.IndexOf("Underline=\"true\"", StringComparison.Ordinal) != -1)
				{
					formatting.Add(formattingFactory.Underline());
				}
				else if (formattingString.IndexOf("Underline=\"false\"", StringComparison.Ordinal) != -1)
				{
					formatting.Add(formattingFactory.NoUnderline());
				}
			}
		#endregion
	}
}
