/*
 * Requests deletion of the translation units that match a filter, and carries a callback URL.
 */
namespace Garletor.TmService.Sdk.Model
{
    public class DeleteRequestTranslationUnit
    {
        public RestFilterExpression Filter { get; set; }
        public string CallbackUrl { get; set; }
    }
}
