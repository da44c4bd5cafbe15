/*
 * Declares how a plugin extension becomes a list of internal command-bar location attributes,
 * generic over the internal location type and the targeted extension attribute type.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal interface ILocationBuilder
    {
        List<TInternalAttribute> Build<TInternalAttribute,TTargetAttribute>(IExtension extension)
            where TInternalAttribute : AbstractCommandBarItemLocation, new() 
            where TTargetAttribute: ExtensionAttribute;
    }
}
