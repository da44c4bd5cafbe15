/*
 * An edit script, a starting unit id, a count and a filter for a preview request.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestPreviewEditTranslationUnits
    {
        public RequestEditScript EditScript { get; set; }

        public int StartTuId { get; set; }

        public int Count { get; set; }

        public RestFilterExpression Filter { get; set; }
    }
}
