/*
 * Protection kinds numbered 0 to 4. The default zero is wdAllowOnlyComments, not wdNoProtection.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public enum WdProtectionType
    {
        wdAllowOnlyComments = 0,
        wdAllowOnlyFormFields = 1,
        wdAllowOnlyReading = 2,
        wdAllowOnlyRevisions = 3,
        wdNoProtection = 4
    }
}
