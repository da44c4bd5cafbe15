/*
 * Emits a decimal tag as one inline placeholder built from the whole tag text, with a shortened
 * copy of that text as the label.
 */
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagDecimal:BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagDecimal(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var tgProps = propertiesFactory.CreatePlaceholderTagProperties(TagContent);
			tgProps.DisplayText = ShortenDisplayText(TagContent);
			// The tag is never split, so the handler gets exactly one placeholder per decimal tag.
			output.InlinePlaceholderTag(tgProps);
		}

	}
}
