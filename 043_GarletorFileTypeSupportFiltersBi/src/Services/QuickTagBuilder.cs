/*
 * Builds the list of quick tags offered for these documents, mostly pairs of a cf start tag with
 * one formatting attribute and the shared cf end tag. The list holds, in order: six default tags
 * (bold, italic, underline, subscript, superscript, capitals) made by the base class's
 * default-pair helper; six matching tags that switch those attributes off; a yellow background
 * tag; a sort order index tag with its own so element; and last the base class's default bidi
 * tags. Two private helpers build the cf start tags as strings, so all but one share a single
 * format.
 */
using System.Collections.Generic;
using System.Drawing;

using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
	class QuickTagBuilder : AbstractQuickTagBuilder
	{
		/// <summary>
		/// Passed to CreateTagPair next to each icon resource name, and every custom tag in this
		/// class uses this same assembly.
		/// </summary>
		private const string FiltersResourceAssemblyName = "Garletor.FileTypeSupport.Filters.Resources";

		private static readonly string CfTagName = "cf";
		/// <summary>
		/// Every cf quick tag here, whether it turns an attribute on or off, closes with this one
		/// end tag, so only the start tags differ.
		/// </summary>
		private static readonly string CfEndTag = "</" + CfTagName + ">";

		#region boilerplate

		/// <summary>
		/// A new list is built on each call, and the order of the Add calls is the order of the
		/// returned tags.
		/// </summary>
		public IList<IQuickTag> BuildQuickTags()
		{
			var result = new List<IQuickTag>();

			result.Add(CreateDefaultTagPair(
				QuickTagDefaultId.BoldId,
				GetOnOffCfStartTag(CfAttributes.Bold, true),
				CfEndTag, CfTagName
			));
			result.Add(CreateDefaultTagPair(
				QuickTagDefaultId.ItalicId,
				GetOnOffCfStartTag(CfAttributes.Italic, true),
				CfEndTag, CfTagName
			));
			// Underline is not an on/off attribute: its start tag carries the single-underline
			// value of FUnderlining as text, and the off tag below uses the no-underlining value.
			result.Add(CreateDefaultTagPair(
				QuickTagDefaultId.UnderlineId,
				GetSingleAttributeCfStartTag(CfAttributes.Underline, FUnderlining.FSingle.ToString()),
				CfEndTag, CfTagName
			));
			result.Add(CreateDefaultTagPair(
				QuickTagDefaultId.SubscriptId,
				GetOnOffCfStartTag(CfAttributes.Subscript, true),
				CfEndTag, CfTagName
			));
			result.Add(CreateDefaultTagPair(
				QuickTagDefaultId.SuperscriptId,
				GetOnOffCfStartTag(CfAttributes.Superscript, true),
				CfEndTag, CfTagName
			));
			// Capitals sets the case attribute to small caps, and the matching off tag further
			// down sets the same attribute back to as-typed.
			result.Add(CreateDefaultTagPair(
				QuickTagDefaultId.CapitalsId,
				GetSingleAttributeCfStartTag(CfAttributes.Case, CfAttributes.CaseSmallCaps),
				CfEndTag, CfTagName
			));

			// Each off tag gets a fixed id, display name, description and icon resource, plus a
			// formatting object that matches what it turns off, such as Bold(false) here.
			result.Add(CreateTagPair("AdobeFrameMakerDocuments.NoBold",
				GetOnOffCfStartTag(CfAttributes.Bold, false),
				CfEndTag, CfTagName, StringResources.QuickTagNameNoBold, StringResources.QuickTagDescriptionNoBold,
				FiltersResourceAssemblyName, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoBold.ico", false,
				CreateFormatting(new Bold(false)), true)
			);
			result.Add(CreateTagPair("AdobeFrameMakerDocuments.NoItalic",
				GetOnOffCfStartTag(CfAttributes.Italic, false),
				CfEndTag, CfTagName, StringResources.QuickTagNameNoItalic, StringResources.QuickTagDescriptionNoItalic,
				FiltersResourceAssemblyName, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoItalic.ico", false,
				CreateFormatting(new Italic(false)), true)
			);
			result.Add(CreateTagPair("AdobeFrameMakerDocuments.NoUnderlining",
				GetSingleAttributeCfStartTag(CfAttributes.Underline, FUnderlining.FNoUnderlining.ToString()),
				CfEndTag, CfTagName, StringResources.QuickTagNameNoUnderline, StringResources.QuickTagDescriptionNoUnderline,
				FiltersResourceAssemblyName, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoUnderline.ico", false,
				CreateFormatting(new Underline(false)), true)
			);
			// The superscript and subscript off tags both carry TextPosition None, so they record
			// the same formatting even though their cf attributes differ.
			result.Add(CreateTagPair("AdobeFrameMakerDocuments.NoSuperscript",
				GetOnOffCfStartTag(CfAttributes.Superscript, false),
				CfEndTag, CfTagName, StringResources.QuickTagNameNoSuperscript, StringResources.QuickTagDescriptionNoSuperscript,
				FiltersResourceAssemblyName, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSuperscript.ico", false,
				CreateFormatting(new TextPosition(TextPosition.SuperSub.None)), true)
			);
			result.Add(CreateTagPair("AdobeFrameMakerDocuments.NoSubscript",
				GetOnOffCfStartTag(CfAttributes.Subscript, false),
				CfEndTag, CfTagName, StringResources.QuickTagNameNoSubscript, StringResources.QuickTagDescriptionNoSubscript,
				FiltersResourceAssemblyName, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSubscript.ico", false,
				CreateFormatting(new TextPosition(TextPosition.SuperSub.None)), true)
			);
			// No formatting item is passed, so unlike the other off tags this one's formatting
			// object is built empty.
			result.Add(CreateTagPair("AdobeFrameMakerDocuments.NoSmallCaps",
				GetSingleAttributeCfStartTag(CfAttributes.Case, CfAttributes.CaseAsTyped),
				CfEndTag, CfTagName, StringResources.QuickTagNameNoSmallCaps, StringResources.QuickTagDescriptionNoSmallCaps,
				FiltersResourceAssemblyName, "Garletor.FileTypeSupport.Filters.Resources.quickTagAllCaps.ico", false,
				CreateFormatting(), true
			));

			// Written as a literal string instead of through the helpers; the attribute value
			// Yellow matches the Color.Yellow formatting.
			result.Add(CreateTagPair("MIFDocuments.YellowBackgroundColor",
				"<cf backgroundcolor=\"Yellow\">", CfEndTag, CfTagName,
				StringResources.QuickTagNameYellowBackgroundColor, StringResources.QuickTagDescriptionYellowBackgroundColor,
				FiltersResourceAssemblyName, "Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico", false,
				CreateFormatting(new BackgroundColor(Color.Yellow)), true
			));
			
			// Uses its own so element and end tag instead of cf, has no formatting items, and is
			// the only custom tag here whose last argument is false.
			result.Add(CreateTagPair("MIFDocuments.ApplySortOrderIndex",
				"<so>", "</so>", "so",
				StringResources.ApplySortOrderIndexName, StringResources.ApplySortOrderIndexDescription,
				FiltersResourceAssemblyName, "Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico", false,
				CreateFormatting(), false
			));

			// Bidi tags come from the base class and are appended after all the tags above.
			var bidiQuickTags = CreateDefaultBidiQuickTags();
			foreach (var quickTag in bidiQuickTags)
			{
				result.Add(quickTag);
			}

			return result;
		}

		/// <summary>
		/// Maps the flag to on or off, so an attributeName of a with true gives &lt;cf a="on"&gt;
		/// and with false gives &lt;cf a="off"&gt;.
		/// </summary>
		private static string GetOnOffCfStartTag(string attributeName, bool isAttributeOn)
		{
			return GetSingleAttributeCfStartTag(attributeName, isAttributeOn ? "on" : "off");
		}

		private static string GetSingleAttributeCfStartTag(string attributeName, string attributeValue)
		{
			// Builds the one-attribute form <cf name="value"> that every cf start tag here uses
			// except the background color one.
			return "<" + CfTagName + " " + attributeName + "=\"" + attributeValue + "\">";
		}

		#endregion
	}
}
