/*
 * Supplies the four routes for an Office Math paragraph: one that sets the entity handled, the
 * Office Math dispatch route, and the paragraph's dispatch route and plain route. They are
 * resolved from the container on the first Routes call, and the same list is returned after that.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;
using System.Collections.Generic;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Equation
{
    internal class OfficeMathParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public OfficeMathParagraphDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The field is null before the first call, so the constructor stays cheap and all
            // container lookups wait until the first request.
            if (_routes == null)
            {
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<OfficeMathDispatchRoute>(),
                    _container.Resolve<OfficeMathParagraphDispatchRoute>(),
                    _container.Resolve<OfficeMathParagraphRoute>()
                };
            }

            return _routes;
        }
    }
}
