/*
 * Edit request that selects translation units through a filter expression.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestEditTranslationUnitsWithFilter : RestEditTranslationUnitsBase
    {
        public RestFilterExpression Filter { get; set; }
    }
}
