/*
 * Emits a transcoding sequence as one inline placeholder built from the full tag content, labelled
 * with a shortened form of that content.
 */
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagTranscodingSequence : BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagTranscodingSequence(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var tgProps = propertiesFactory.CreatePlaceholderTagProperties(TagContent);
			// Only the label is shortened; the placeholder properties keep the complete TagContent
			// for output.
			tgProps.DisplayText = ShortenDisplayText(TagContent);
			output.InlinePlaceholderTag(tgProps);
		}
	}
}
