using System.Linq;

namespace Garletor.LanguageCloud.Contracts.Payment
{
    /// <summary>
    /// Selects which payment flow is used. The comment on FREETRANSLATION records that it is no
    /// longer allowed from the backend.
    /// </summary>
    public enum PaymentFlowTemplate
    {
        FREETRANSLATION, // The hack for the free translations (this is not allowed anymore from the backend, only from the UI)
        BEGLOBAL_DEVPORTAL //The standard flow for the Begobal DevPortal
    }
}
