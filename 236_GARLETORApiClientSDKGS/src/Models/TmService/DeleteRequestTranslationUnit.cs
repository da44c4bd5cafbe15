/*
 * Filter expression and callback URL for a translation unit deletion request.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class DeleteRequestTranslationUnit
    {
        public RestFilterExpression Filter { get; set; }

        public string CallbackUrl { get; set; }
    }
}
