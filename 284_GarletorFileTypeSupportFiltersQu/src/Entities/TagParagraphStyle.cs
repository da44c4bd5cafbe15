/*
 * Emits a paragraph-style tag as one inline placeholder built from the whole tag content, with a
 * shortened version of that content as its label.
 */
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagParagraphStyle:BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagParagraphStyle(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var tgProps = propertiesFactory.CreatePlaceholderTagProperties(TagContent);
			// The label is shortened, while the properties created from TagContent keep the tag
			// whole.
			tgProps.DisplayText = ShortenDisplayText(TagContent);
			output.InlinePlaceholderTag(tgProps);
		}

	}
}
