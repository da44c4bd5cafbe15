/*
 * Emits an unknown tag as one inline placeholder built from its full content, labelled with a
 * shortened form of that content, so nothing in it is parsed further.
 */
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagUnknown : BasicTag
	{
		public TagUnknown(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var tgProps = propertiesFactory.CreatePlaceholderTagProperties(TagContent);
			tgProps.DisplayText = ShortenDisplayText(TagContent);
			output.InlinePlaceholderTag(tgProps);
		}

	}
}
