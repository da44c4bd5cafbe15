/*
 * Puts MT before HT, unlike TranslationTypeEnum, so the two enums' numeric values differ.
 */
namespace Garletor.LanguageCloud.Contracts.Payment
{
    public enum PaymentTranslationType
    {
        MT,HT, 
    }
}
