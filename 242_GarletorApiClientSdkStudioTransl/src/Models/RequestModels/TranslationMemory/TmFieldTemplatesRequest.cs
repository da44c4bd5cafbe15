using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory
{
    /// <summary>
    /// Lets several templates be created or updated in one request.
    /// </summary>
    public class TmFieldTemplatesRequest
    {
        /// <summary>
        /// The list of field templates that need to be created/updated
        /// </summary>
        public ICollection<TmFieldTemplateRequest> TmFieldTemplateRequests { get; set; }
    }
}
