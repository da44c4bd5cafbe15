/*
 * Lazily assembles a fixed, ordered list of six routes resolved from a shared container and
 * exposes it through the IDispatchRoutesConfiguration contract. The constructor only keeps the
 * container. The first call to Routes resolves and caches the list, and each later call hands back
 * that same list object.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering
{
    /// <summary>
    /// Handles all initial parsing from XML to Markup Reader entities for Word numbering levels within numbering level overrides.
    /// </summary>
    internal class LevelInLevelOverrideDispatchConfiguration: IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Stays null until Routes runs once; after that it holds the single list returned to every
        /// caller.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public LevelInLevelOverrideDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The six routes are resolved only when the cache is empty, in the order
            // SetEntityHandledRoute, picture id, level text, format, vanish tag, then the
            // level-in-override dispatch route.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<LevelPictureIdInLevelOverrideRoute>(),
                _container.Resolve<LevelTextInLevelOverrideRoute>(),
                _container.Resolve<FormatInLevelOverrideRoute>(),
                _container.Resolve<VanishTagInLevelOverrideRoute>(),
                _container.Resolve<LevelInLevelOverrideDispatchRoute>()
            });
        }
    }
}
