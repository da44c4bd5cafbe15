/*
 * Outputs a grouped-characters tag through the inherited SplitOutputTagByText, with the markers
 * \#72 and \#40, written with doubled backslashes because they are C# string literals.
 */
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagGroupedChars:BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagGroupedChars(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			SplitOutputTagByText("\\#72", "\\#40", output, propertiesFactory);
		}
	}
}
