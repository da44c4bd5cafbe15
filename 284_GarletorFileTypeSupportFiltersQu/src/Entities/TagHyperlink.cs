/*
 * Outputs a hyperlink tag through the inherited SplitOutputTagByText, giving a full attribute-tag
 * string as the first marker and its leading "<A(3" as the second.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagHyperlink : BasicTag
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public TagHyperlink(string text)
			: base(text)
		{
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			SplitOutputTagByText("<A(3,\"HYPB\",\\#002\\#000\\#000\\#000)[2]>", "<A(3", output, propertiesFactory);
		}
	}
}
