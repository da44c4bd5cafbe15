/*
 * Gathers the handlers for anchor dispatch: position, alignment, graphic and document-property
 * routes, then two routes that mark entities as handled, and the anchor dispatch route last. The
 * list is resolved from the container on the first Routes call and reused afterwards.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class AnchorDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Cached list, null until the first Routes call.
        /// </summary>
        private List<Action<Entity>> _routes;

        #region Route content
        /// <summary>
        /// Fifteen element names under the wp, a and wp14 prefixes. Routes hands this array to the
        /// MarkEntityAsHandledRoute resolve call, so editing it changes which names that route
        /// receives.
        /// </summary>
        private readonly string[] _knownEntities = 
        { 
			"wp:docPr", 
			"wp:effectExtent", 
			"wp:extent", 
			"a:graphic",
			"wp:positionH",
			"wp:positionV",
			"wp:cNvGraphicFramePr",
			"wp14:sizeRelH",
			"wp14:sizeRelV",
			"wp:simplePos",
			"wp:wrapNone",
			"wp:wrapSquare",
			"wp:wrapThrough",
			"wp:wrapTight",
			"wp:wrapTopAndBottom"
        };
        #endregion

        public AnchorDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<Action<Entity>>()
            {
				_container.Resolve<AbsolutePositionOffsetRoute>().Handle,
				_container.Resolve<RelativeAlignmentRoute>().Handle,
				_container.Resolve<GraphicDispatchRoute>().Handle,
				_container.Resolve<DocPropertiesDispatchRoute>().Handle,
				_container.Resolve<DocPropertiesRoute>().Handle,
				_container.Resolve<SetEntityHandledRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
				_container.Resolve<AnchorDispatchRoute>().Handle
            });
        }
    }
}
