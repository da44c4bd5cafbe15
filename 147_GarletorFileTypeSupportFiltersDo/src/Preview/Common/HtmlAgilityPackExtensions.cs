using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common
{
	/// <summary>
	/// Contains extension methods for the HtmlAgilityPack third party library
	/// </summary>
	internal static class HtmlAgilityPackExtensions
	{
		/// <summary>
		/// Add a collection of attributes to an html attribute collection
		/// </summary>
		/// <param name="htmlAttributeCollection">the html attribute collection to add the attributes to</param>
		/// <param name="attributes">the attributes to add</param>
		public static void AddAll(this HtmlAttributeCollection htmlAttributeCollection, params (string attributeName, string attributeValue)[] attributes)
		{
			// Attributes are added in the given order. A repeated name adds another attribute and
			// does not overwrite the existing one.
			foreach (var attribute in attributes)
			{
				htmlAttributeCollection.Add(attribute.attributeName, attribute.attributeValue);
			}
		}
	}
}
