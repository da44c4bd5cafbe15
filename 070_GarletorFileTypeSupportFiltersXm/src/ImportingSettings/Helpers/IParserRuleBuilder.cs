/*
 * Declares one call that builds an XPath selector string from an element name.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers
{
	public interface IParserRuleBuilder
	{
		string BuildXPathSelector(string elementName);
	}
}
