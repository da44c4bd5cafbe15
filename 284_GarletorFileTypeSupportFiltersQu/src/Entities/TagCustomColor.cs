/*
 * Emits a custom-color tag as one inline placeholder built from the whole tag content, with a
 * shortened form of that content as its label.
 */
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagCustomColor:BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagCustomColor(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var tgProps = propertiesFactory.CreatePlaceholderTagProperties(TagContent);
			// The properties keep the full TagContent; only the label the user sees is shortened.
			tgProps.DisplayText = ShortenDisplayText(TagContent);
			output.InlinePlaceholderTag(tgProps);
		}

	}
}
