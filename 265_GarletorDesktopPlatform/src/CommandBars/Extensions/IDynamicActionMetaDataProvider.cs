/*
 * Supplies a sequence of dynamic action metadata entries to its callers.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    public interface IDynamicActionMetaDataProvider
    {
        IEnumerable<IDynamicActionMetaData> GetMetaData();
    }
}
