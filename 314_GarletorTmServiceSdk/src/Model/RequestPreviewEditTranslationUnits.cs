/*
 * Requests a preview of an edit script on Count translation units starting from StartTuId,
 * narrowed by a filter.
 */
namespace Garletor.TmService.Sdk.Model
{
    public class RequestPreviewEditTranslationUnits
    {
        public RequestEditScript EditScript { get; set; }
        public int StartTuId { get; set; }
        public int Count { get; set; }
        public RestFilterExpression Filter { get; set; }
    }
}
