/*
 * Public three-state value, with Partial as a third choice beside True and False.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    public enum MultiSelect
    {
        True,
        False,
        Partial
    }
}
