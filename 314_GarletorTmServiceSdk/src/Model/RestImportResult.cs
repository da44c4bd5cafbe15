using System;
using System.Linq;

namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// The response from import of a single TU and the errors in it.
    /// If Action is empty or null, there was an error and import was not attempted.
    /// If ErrorCode is empty or null, no errors.
    /// </summary>
    public class RestImportResult
    {
        public string Action { get; set; }
        public string ErrorCode { get; set; }
        public Guid TranslationUnitId { get; set; }
        public string TranslationHash { get; set; }
    }
}
