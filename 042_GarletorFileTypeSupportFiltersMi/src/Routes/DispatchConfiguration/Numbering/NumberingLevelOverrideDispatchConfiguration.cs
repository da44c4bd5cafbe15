/*
 * Lazily builds the two-route list that the dispatcher receives for level overrides and caches it
 * after the first Routes call. The first entry, LevelInLevelOverrideDispatchRoute, is also the
 * final entry of the level-in-level-override configuration. The second,
 * NumberingLevelOverrideDispatchRoute, also appears in the numbering definition configuration.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering
{
    /// <summary>
    /// Handles all initial parsing from XML to Markup Reader entities for Word numbering level overrides within numbering definitions.
    /// </summary>
    internal class NumberingLevelOverrideDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Null until Routes is first called; later calls return this same list rather than
        /// resolving new routes.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public NumberingLevelOverrideDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Only these two dispatch routes are resolved, in this order, and only while the cache
            // is still empty.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<LevelInLevelOverrideDispatchRoute>(),
                _container.Resolve<NumberingLevelOverrideDispatchRoute>()
            });
        }
    }
}
