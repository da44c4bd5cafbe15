/*
 * Internal two-value kind tag: CharRun is 0, Insert is 1.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    enum ObjectType
    {
        CharRun = 0,
        Insert = 1
    }
}
