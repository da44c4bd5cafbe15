/*
 * Gives the routes for children of a drawing anchor: position routes, graphic and
 * document-property routes, and routes that record known children as handled, with
 * AnchorDispatchRoute last. The list is resolved from the container once and cached in _routes.
 * _knownEntities is handed to MarkEntityAsHandledRoute when that route is resolved.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class AnchorDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        /// <summary>
        /// Names of anchor children passed to MarkEntityAsHandledRoute below. Each name carries its
        /// prefix (wp, wp14 or a), so the same local name under another prefix is a different
        /// entry.
        /// </summary>
        private readonly string[] _knownEntities = new string[]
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
            "wp:wrapTopAndBottom",
        };

        public AnchorDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // SetEntityHandledRoute and MarkEntityAsHandledRoute sit after the specific position,
            // graphic and property routes and before AnchorDispatchRoute. This keeps
            // AnchorDispatchRoute as the last entry, as the existing comments on handled and
            // unknown entities describe.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<AbsolutePositionOffsetRoute>(),
                _container.Resolve<RelativeAlignmentRoute>(),

                _container.Resolve<GraphicDispatchRoute>(),
                _container.Resolve<DocPropertiesDispatchRoute>(),
                _container.Resolve<DocPropertiesRoute>(),

                //All know entity needs to set EntityHandled in DocxParserContext
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),

                // All unknow entities processing here if skipContent is true
                _container.Resolve<AnchorDispatchRoute>()
            });
        }
    }
}
