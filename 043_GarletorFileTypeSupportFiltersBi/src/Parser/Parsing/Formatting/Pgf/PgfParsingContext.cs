/*
 * Holds the paragraph format being filled; Reset clears it to null.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf
{
	internal class PgfParsingContext
	{
		public MifObjectModel.Pgf CurrentPgf { get; set; }

		public void Reset()
		{
			CurrentPgf = null;
		}
	}
}
