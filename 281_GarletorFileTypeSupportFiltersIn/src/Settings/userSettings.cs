using Garletor.FileTypeSupport.Filters.Inx.Directories;

namespace Garletor.FileTypeSupport.Filters.Inx.Settings
{
	/// <summary>
	/// How much hyperlink content is extracted.
	/// </summary>
	public enum HyperlinkExtractMode
	{
		None,
		Partial,
		All
	}

	/// <summary>
	/// How much of the file information is extracted.
	/// </summary>
	public enum FileInfoExtractMode
	{
		None,
		DescriptionOnly,
		All
	}
}
