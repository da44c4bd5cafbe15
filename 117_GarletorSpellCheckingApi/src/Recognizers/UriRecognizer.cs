/*
 * Matches scheme-prefixed or www-started URIs up to the next whitespace.
 */
namespace Garletor.SpellChecking.Api.Recognizers
{
	public class UriRecognizer : RegexRecognizer
	{
		public UriRecognizer(bool include)
			: base(include, @"(?:(?:(?:file|gopher|news|nntp|telnet|http|ftp|https|ftps|sftp)://)|www\.)\S+")
		{ }
	}
}
