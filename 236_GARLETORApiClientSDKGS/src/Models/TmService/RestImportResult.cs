/*
 * Outcome for one imported translation unit: the action taken, an error code, the unit's id and
 * its translation hash.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;

    public class RestImportResult
    {
        public string Action { get; set; }

        public string ErrorCode { get; set; }

        public Guid TranslationUnitId { get; set; }

        public string TranslationHash { get; set; }
    }
}
