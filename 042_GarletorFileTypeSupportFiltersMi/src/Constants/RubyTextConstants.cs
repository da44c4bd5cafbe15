/*
 * Element names for ruby text and its base text.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	static internal class RubyTextConstants
	{
		public const string RubyTag = "ruby";
		public const string RubyBaseTag = "rubyBase";
	}
}
