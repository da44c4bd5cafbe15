/*
 * Confirmation levels numbered implicitly from Unspecified = 0 to ApprovedSignOff = 6; inserting a
 * member shifts later values.
 */
namespace Garletor.TmService.Sdk.Model
{
    public enum RestConfirmationLevel
    {
        Unspecified,
        Draft,
        Translated,
        RejectedTranslation,
        ApprovedTranslation,
        RejectedSignOff,
        ApprovedSignOff
    }
}
