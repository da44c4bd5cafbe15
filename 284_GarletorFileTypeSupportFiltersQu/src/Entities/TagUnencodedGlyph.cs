/*
 * Outputs an unencoded-glyph tag through the inherited SplitOutputTagByText, which gets ">" as its
 * first marker string and "<DC>" as its second.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagUnencodedGlyph:BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagUnencodedGlyph(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			SplitOutputTagByText(">", "<DC>", output, propertiesFactory);
		}

	}
}
