/*
 * Marks a DataList customize dialog as creating or editing.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum DataListCustomizeDialogMode
    {
        New,
        Edit
    }
}
