/*
 * Presents an external ribbon group as an internal ribbon group descriptor. The target site is
 * converted on each read, and the tab flags are converted into ribbon locations once.
 */
using System.Collections.Generic;
using MideLix.API.UI;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Adapters
{
    internal class PublicRibbonGroupAdapter : IRibbonGroupDescriptor
    {
        private readonly IRibbonGroup _external;
        private List<RibbonGroupLocation> _lazyRibbonGroups = null;

        public PublicRibbonGroupAdapter(IRibbonGroup external)
        {
            _external = external;
        }

        public string Id => _external.Id;
        public string Name => _external.DisplayName;
        public string TargetCommandBarSiteId => _external.TargetSiteId;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PublicConverter.InternalTargetSite(_external.TargetSiteType);
        /// <summary>
        /// Built on first read and cached; later changes to the external group's Locations are not
        /// picked up.
        /// </summary>
        public List<RibbonGroupLocation> RibbonGroupLocations => _lazyRibbonGroups ?? (_lazyRibbonGroups = PublicConverter.ToInternalRibbonGroupLocations(_external));
    }
}
