/*
 * Creates ContextData records for hyperlink parts, alternative text and screen tips from the
 * resource strings. Every public method looks up a name, code and description and passes them to a
 * private helper that adds the colour. Hyperlink and screen tip data use Color.Empty, and
 * alternative text data uses Color.Silver. There are no fields, so the results depend only on the
 * resource values.
 */
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
using Garletor.FileTypeSupport.Filters.Visio.Resources;
using System.Drawing;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    internal class CustomContextDataService
    {
	    /// <summary>
	    /// Each of the three hyperlink methods uses its own code resource, so address, sub-address
	    /// and description stay distinct contexts.
	    /// </summary>
	    public ContextData CreateHyperlinkAddressContextData()
	    {
		    var name = ContextInformationResources.HyperlinkAddressContextInformationName;
		    var code = ContextInformationResources.HyperlinkAddressContextInformationCode;
		    var description = ContextInformationResources.HyperlinkAddressContextInformationDescription;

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
		/// Takes its description from the shape title resource, not from any page-specific one.
		/// </summary>
		public ContextData CreateAlternativeTitleContextData()
	    {
		    var name = ContextInformationResources.AlternativeTitleContextInformationName;
		    // The title and description variants share this code and are told apart by name and
		    // description. For example, title and description data differ in their name resource
		    // while the code stays the same.
		    var code = ContextInformationResources.AlternativeTextContextInformationCode;
		    var description = ContextInformationResources.AlternativeShapeTitleContextInformationDescription;
		    return CreateContextData(name, code, description, Color.Silver);
	    }

		/// <summary>
		/// Like the title variant, this uses the shape description resource and Color.Silver.
		/// </summary>
		public ContextData CreateAlternativeDescriptionContextData()
	    {
		    var name = ContextInformationResources.AlternativeDescriptionContextInformationName;
		    var code = ContextInformationResources.AlternativeTextContextInformationCode;
		    var description = ContextInformationResources.AlternativeShapeDescriptionContextInformationDescription;
		    return CreateContextData(name, code, description, Color.Silver);
	    }

	    /// <summary>
	    /// Not routed through the hyperlink helper, but it still ends up with Color.Empty.
	    /// </summary>
	    public ContextData CreateScreenTipContextData()
	    {
		    var name = ContextInformationResources.ScreenTipContextInformationName;
		    var code = ContextInformationResources.ScreenTipContextInformationCode;
		    var description = ContextInformationResources.ScreenTipContextInformationDescription;
		    return CreateContextData(name, code, description, Color.Empty);
	    }

	    /// <summary>
	    /// All hyperlink data goes through this helper, so their colour is changed in one place.
	    /// </summary>
	    private static ContextData CreateHyperlinkContextData(string contextInfoName, string contextInfoCode, string contextInfoDescription)
	    {
		    return CreateContextData(contextInfoName, contextInfoCode, contextInfoDescription, Color.Empty);
        }

        /// <summary>
        /// Builds the record in the order name, code, description, colour.
        /// </summary>
        private static ContextData CreateContextData(string name, string code, string description, Color color)
        {
            return new ContextData(name, code, description, color);
        }
    }
}
