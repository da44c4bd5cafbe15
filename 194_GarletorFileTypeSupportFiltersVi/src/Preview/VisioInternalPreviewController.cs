using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview
{
	/// <summary>
	/// Class that handles Visio internal preview content and interactions
	/// with preview content.
	/// </summary>
	public class VisioInternalPreviewController : InternalPreviewController
	{
		protected override string ConvertFileToHtml(string filePath)
		{
			// No conversion happens here; this returns the ".out.htm" path that the converter
			// already wrote beside the file.
			return filePath + ".out.htm";
		}
	}
}
