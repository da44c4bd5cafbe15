/*
 * Emits an OpenType tag as one inline placeholder built from the full tag content, labelled with a
 * shortened form of that same content.
 */
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagOpenType:BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagOpenType(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var tgProps = propertiesFactory.CreatePlaceholderTagProperties(TagContent);
			// Only the display label is shortened; the placeholder properties still carry the
			// complete TagContent.
			tgProps.DisplayText = ShortenDisplayText(TagContent);
			output.InlinePlaceholderTag(tgProps);
		}
	}
}
