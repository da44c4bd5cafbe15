/*
 * Builds a descendant-axis XPath selector by putting // before the element name.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers
{
	public class XPathRuleBuilder : IParserRuleBuilder
	{
		public string BuildXPathSelector( string elementName )
		{
			return "//" + elementName;
		}
	}
}
