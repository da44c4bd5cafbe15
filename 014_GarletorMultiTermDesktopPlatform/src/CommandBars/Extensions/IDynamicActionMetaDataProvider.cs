/*
 * Supplies the metadata entries for a set of dynamic actions as one array.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    public interface IDynamicActionMetaDataProvider
    {
        IDynamicActionMetaData[] GetMetaData();
    }
}
