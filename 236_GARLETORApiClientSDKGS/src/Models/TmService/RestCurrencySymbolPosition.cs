/*
 * Currency symbol placement; numbering starts at 1, so the default value 0 names no member.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public enum RestCurrencySymbolPosition
    {
        BeforeAmount = 1,
        AfterAmount = 2
    }
}
