/*
 * Holds a plugin ribbon group's id, display name, target command-bar site and tab locations as
 * settable data. The command-bar item provider fills every property through an object initializer.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal class PluginRibbonGroupDescriptor
        : IRibbonGroupDescriptor
    {
        public string Name { get; set; }

        public List<RibbonGroupLocation> RibbonGroupLocations { get; set; }

        public string Id { get; set; }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; set; }

        public string TargetCommandBarSiteId { get; set; }
    }
}
