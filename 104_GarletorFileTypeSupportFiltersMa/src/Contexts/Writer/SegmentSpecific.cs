/*
 * Four escape-all flags for asterisks, underscores, link delimiters and pipes; all of them start
 * false, and Reset sets them back to false.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer
{
	internal class SegmentSpecific
	{
		public bool ShouldEscapeAllAsterisk { get; set; }
		public bool ShouldEscapeAllUnderScore { get; set; }
		public bool ShouldEscapeAllLinkDelimitations { get; set; }
		public bool ShouldEscapeAllPipe { get; set; }

		public void Reset()
		{
			ShouldEscapeAllAsterisk = false;
			ShouldEscapeAllUnderScore = false;
			ShouldEscapeAllLinkDelimitations = false;
			ShouldEscapeAllPipe = false;
		}
	}
}
