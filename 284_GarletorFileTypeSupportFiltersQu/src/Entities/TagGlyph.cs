/*
 * Outputs a glyph tag through the inherited SplitOutputTagByText, which gets ">" as its first
 * marker string and "<oC>" as its second.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagGlyph:BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagGlyph(string text) : base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			SplitOutputTagByText(">", "<oC>", output, propertiesFactory);
		}
	}
}
