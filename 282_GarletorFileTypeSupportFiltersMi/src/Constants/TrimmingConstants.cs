/*
 * Length limits and a suffix for shortening display text; Format joins two values, for example
 * text and "(..)".
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	internal static class TrimmingConstants
	{
		public const string More = "(..)";
		public const string Format = "{0}{1}";
		public const int MaxLength = 15;
		public const int AdditionalInformationMaxLength = 50;
		public const int DiagramPointAdditionalInformationMaxLength = 50;
	}
}
