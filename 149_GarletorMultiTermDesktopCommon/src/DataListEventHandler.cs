/*
 * Handler signature for events carrying only the raising DataList.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public delegate void DataListEventHandler(DataList sender);
}
