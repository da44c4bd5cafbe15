using System;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    /// What happened to one translation unit that was added or updated.
    /// </summary>
    public class AddOrUpdateTUsResult
    {
        public string Action { get; set; }

        public string ErrorCode { get; set; }

        public Guid TranslationUnitId { get; set; }
    }
}
