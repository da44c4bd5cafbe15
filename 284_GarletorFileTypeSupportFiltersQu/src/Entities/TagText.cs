/*
 * Passes a text entity through as text: Parse wraps the whole tag content in text properties and
 * sends it to the handler as text, not as a tag.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagText:BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagText(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var txtProps=propertiesFactory.CreateTextProperties(TagContent);
			output.Text(txtProps);
		}
	}
}
