/*
 * Pairs one language's data with its region-specific variant codes.
 */
namespace Garletor.Core.Globalization.CultureMetadataService
{
	public class LanguageAndVariants
	{
		public LanguageData LanguageData { get; set; }

		public string[] RegionSpecificLanguageCodes { get; set; }
	}
}
