/*
 * Builds the ContextData records that the parser attaches to hyperlink parts, alternative text and
 * screen tips. Each public method reads a name, code and description from the resource strings and
 * hands them to one private constructor helper, which adds a highlight colour. Hyperlink and
 * screen tip data get Color.Empty, and all alternative text data get Color.Silver. The class keeps
 * no state, so any instance returns equal data for the same call.
 */
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
using Garletor.FileTypeSupport.Filters.Visio.Resources;
using System.Drawing;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
	/// <summary>
	/// Every public method follows the same three-lookup pattern. A new kind of context data needs
	/// a name, code and description resource plus a colour choice.
	/// </summary>
	internal class CustomContextDataFactory
	{
		/// <summary>
		/// The address, sub-address and description of a hyperlink each get their own resource
		/// code, so they stay apart as separate contexts.
		/// </summary>
		public ContextData CreateHyperlinkAddressContextData()
		{
			var name = ContextInformationResources.HyperlinkAddressContextInformationName;
			var code = ContextInformationResources.HyperlinkAddressContextInformationCode;
			var description = ContextInformationResources.HyperlinkAddressContextInformationDescription;

			// Hyperlink data goes through CreateHyperlinkContextData, which fixes the colour to
			// Color.Empty.
			return CreateHyperlinkContextData(name, code, description);
		}

		public ContextData CreateHyperlinkSubAddressContextData()
		{
			var name = ContextInformationResources.HyperlinkSubAddressContextInformationName;
			var code = ContextInformationResources.HyperlinkSubAddressContextInformationCode;
			var description = ContextInformationResources.HyperlinkSubAddressContextInformationDescription;
			return CreateHyperlinkContextData(name, code, description);
		}

		public ContextData CreateHyperlinkDescriptionContextData()
		{
			var name = ContextInformationResources.HyperlinkDescriptionContextInformationName;
			var code = ContextInformationResources.HyperlinkDescriptionContextInformationCode;
			var description = ContextInformationResources.HyperlinkDescriptionContextInformationDescription;
			return CreateHyperlinkContextData(name, code, description);
		}

		/// <summary>
		/// All four alternative text methods share AlternativeTextContextInformationCode. Shape and
		/// page variants differ only in their description resource, and title and description
		/// variants also differ in name. For example, shape title and page title data have the same
		/// name and code but different descriptions.
		/// </summary>
		public ContextData CreateShapeAlternativeTitleContextData()
		{
			var name = ContextInformationResources.AlternativeTitleContextInformationName;
			var code = ContextInformationResources.AlternativeTextContextInformationCode;
			var description = ContextInformationResources.AlternativeShapeTitleContextInformationDescription;
			return CreateContextData(name, code, description, Color.Silver);
		}

		public ContextData CreateShapeAlternativeDescriptionContextData()
		{
			var name = ContextInformationResources.AlternativeDescriptionContextInformationName;
			var code = ContextInformationResources.AlternativeTextContextInformationCode;
			var description = ContextInformationResources.AlternativeShapeDescriptionContextInformationDescription;
			return CreateContextData(name, code, description, Color.Silver);
		}

		public ContextData CreatePageAlternativeTitleContextData()
		{
			var name = ContextInformationResources.AlternativeTitleContextInformationName;
			var code = ContextInformationResources.AlternativeTextContextInformationCode;
			var description = ContextInformationResources.AlternativePageTitleContextInformationDescription;
			return CreateContextData(name, code, description, Color.Silver);
		}

		public ContextData CreatePageAlternativeDescriptionContextData()
		{
			var name = ContextInformationResources.AlternativeDescriptionContextInformationName;
			var code = ContextInformationResources.AlternativeTextContextInformationCode;
			var description = ContextInformationResources.AlternativePageDescriptionContextInformationDescription;
			return CreateContextData(name, code, description, Color.Silver);
		}

		/// <summary>
		/// Uses Color.Empty like the hyperlink data, although it is built with CreateContextData
		/// directly.
		/// </summary>
		public ContextData CreateScreenTipContextData()
		{
			var name = ContextInformationResources.ScreenTipContextInformationName;
			var code = ContextInformationResources.ScreenTipContextInformationCode;
			var description = ContextInformationResources.ScreenTipContextInformationDescription;
			return CreateContextData(name, code, description, Color.Empty);
		}

		/// <summary>
		/// Keeps every hyperlink context on the same colour. Changing Color.Empty here changes all
		/// three hyperlink methods together.
		/// </summary>
		private static ContextData CreateHyperlinkContextData(string contextInfoName, string contextInfoCode, string contextInfoDescription)
		{
			return CreateContextData(contextInfoName, contextInfoCode, contextInfoDescription, Color.Empty);
		}

		/// <summary>
		/// This is the single place where ContextData is built. The arguments are passed in the
		/// order name, code, description, colour, which differs from the order in which the callers
		/// read them.
		/// </summary>
		private static ContextData CreateContextData(string name, string code, string description, Color color)
		{
			return new ContextData(name, code, description, color);
		}
	}
}
