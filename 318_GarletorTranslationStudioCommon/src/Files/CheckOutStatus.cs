/*
 * Check-out state of a file: none, checked out by another user, by the current user, or checked
 * out with modifications.
 */
namespace Garletor.TranslationStudio.Common.Files
{
    public enum CheckOutStatus
    {
        None,
        CheckedOutOther,
        CheckedOutMe,
        CheckedOutModified
    };
}
