/*
 * Gives dynamic action metadata as a dictionary keyed by string, so entries can be looked up
 * directly.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal interface IDynamicActionMetaDataCache
    {
        Dictionary<string, IDynamicActionMetaData> GetMetaData();
    }
}
