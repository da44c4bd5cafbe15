/*
 * Constants for the .srt format. TimeStampRegex accepts only HH:MM:SS,mmm with a comma and exactly
 * three millisecond digits.
 */
namespace Garletor.FileTypeSupport.Filters.Subtitles.Constants
{
	/// <summary>
	/// .srt 
	/// </summary>
	static class SubRipConstants
	{
		public const string FileExtension = ".srt";
		public const string TimeStampRegex  = @"\d\d:\d\d:\d\d,\d\d\d";
		public const int BlockHeaderLineCount = 2;
		public const string FontTag = "font";
	}
}
