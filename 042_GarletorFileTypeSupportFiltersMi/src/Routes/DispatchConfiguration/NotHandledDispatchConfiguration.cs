using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    /// <summary>
    /// The routes for the content of an element no route knows: nothing in it is read as content.
    /// Its whitespace is taken as handled; its tags stay unhandled, so an element in it opens and
    /// closes this configuration in turn (see NotHandledElementRoute), and the element's own end
    /// tag closes it.
    /// </summary>
    internal class NotHandledDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public NotHandledDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<MarkWhitespaceAsHandledRoute>()
            });
        }
    }
}
