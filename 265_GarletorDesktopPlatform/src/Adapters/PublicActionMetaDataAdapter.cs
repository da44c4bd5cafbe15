/*
 * Exposes external action metadata through the internal IActionMetaData interface. Icon, size and
 * target site are converted on each read, while action locations are fetched from the location
 * provider once. Shortcut changes and user visibility are always reported as allowed.
 */
using System.Collections.Generic;
using System.Drawing;
using MideLix.API.UI.Action;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using IActionLocation = Garletor.Platform.Interfaces.CommandBars.IActionLocation;

namespace Garletor.Desktop.Platform.Adapters
{
    internal class PublicActionMetaDataAdapter : Garletor.Platform.Interfaces.CommandBars.IActionMetaData
    {
        private readonly MideLix.API.UI.Action.IActionMetaData _external;
        private readonly IActionLocationDescriptorProvider _locationProvider;
        private IEnumerable<IActionLocation> _lazyActionLocations;

        public PublicActionMetaDataAdapter(MideLix.API.UI.Action.IActionMetaData external, IActionLocationDescriptorProvider locationProvider)
        {
            _external = external;
            _locationProvider = locationProvider;
        }

        public string Id => _external.Id;

        public string Text => _external.Text;

        public string TooltipText => _external.TooltipText;

        /// <summary>
        /// Reloaded from resources on every access; a failure yields the plug-in fallback icon.
        /// </summary>
        public Icon Icon => PublicConverter.IconFromStream(_external.ActionType.Assembly, _external.Icon);

        /// <summary>
        /// Throws NotSupportedException for a size with no internal counterpart.
        /// </summary>
        public Garletor.Platform.Interfaces.CommandBars.ActionSize Size => PublicConverter.InternalActionSize(_external.Size);

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PublicConverter.InternalTargetSite(_external.TargetSiteType);

        public string TargetCommandBarSiteId => _external.TargetSiteId;

        public string Category => _external.Category;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public System.Type ActionType => _external.ActionType;

        /// <summary>
        /// The provider is asked on the first read and its result is cached; if it returns null,
        /// the next read asks again.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => _lazyActionLocations ?? (_lazyActionLocations = _locationProvider.GetForAction(_external));
    }
}
