namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services
{
	// Helper interface to communicate progress between lines in a file inside one model 
	internal interface ISubtitlesProgressReporter
	{
		/// <summary>
		/// The count is in characters, not lines.
		/// </summary>
		void ReportNrOfCharactersProcessed(int count);
	}
}
