/*
 * Copies the file's text unchanged to a sibling path with ".out.html" appended (for example,
 * "a.srt" becomes "a.srt.out.html"), overwriting any earlier copy, and returns that path.
 */
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Preview
{
	internal static class PreviewHelper
	{
		public static string ConvertFileToHtml(string inputFilePath)
		{
			var htmlFilePath = inputFilePath + ".out.html";
			var content = File.ReadAllText(inputFilePath);

			File.WriteAllText(htmlFilePath, content);

			return htmlFilePath;
		}
	}
}
