/*
 * Configuration contract exposed by each language autocorrect provider, holding its target
 * language code.
 */
namespace Garletor.TranslationStudio.AutoCorrect.Api
{
    public interface IAutoCorrectProviderConfiguration 
	{
        int TargetLanguageCode { set; get; }
    }
}
