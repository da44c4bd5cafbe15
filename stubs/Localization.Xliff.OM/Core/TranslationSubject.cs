// Stand-in for Localization.Xliff.OM.Core.TranslationSubject (XLIFF 2.0 object model): the text a note applies to.
namespace Localization.Xliff.OM.Core
{
	public enum TranslationSubject
	{
		Source,
		Target
	}
}
