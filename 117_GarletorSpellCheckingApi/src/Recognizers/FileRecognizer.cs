/*
 * Matches drive-letter or backslash-rooted paths with slash-separated segments.
 */
namespace Garletor.SpellChecking.Api.Recognizers
{
	public class FileRecognizer : RegexRecognizer
	{
		public FileRecognizer(bool include)
			: base(include, @"(?:(?:[a-zA-Z]:)|\\)(?:(?:\\|/)[^\/:*?""<>|\s]+)+")
		{}
	}
}
