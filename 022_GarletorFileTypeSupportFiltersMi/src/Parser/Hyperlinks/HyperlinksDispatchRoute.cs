using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks
{
    /// <summary>
    /// This route is responsible for the initial dispatch of reading a worksheet's hyperlinks.
    /// </summary>
    internal class HyperlinksDispatchRoute: IRoute<Entity>
    {
        /// <summary>
        /// Entry point for the hyperlink routes, active only when hyperlink extraction is enabled
        /// in the settings.
        /// </summary>
        private readonly ExcelParserContext _excelParserContext;
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly HyperlinksDispatchConfiguration _dispatchConfiguration;

        public HyperlinksDispatchRoute(
            ExcelParserContext excelParserContext,
            DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            HyperlinksDispatchConfiguration dispatchConfiguration)
        {
            _excelParserContext = excelParserContext;
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// We only deal with extracting hyperlinks when the user has enabled the preference.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Whether the user has deemed the preference to be enabled and if we've
        /// hit a hyperlinks tag to extract.</returns>
        public bool CanHandle(Entity entity)
        {
            // With the setting off, the hyperlinks element is left to other routes and no
            // hyperlink units are produced.
            if (!_excelParserContext.Settings.CommonSettings.ExtractHyperlinks)
            {
                return false;
            }

            if (!entity.LocalNameIs("hyperlinks"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// We process the routes specifically dealing with hyperlinks.
        /// </summary>
        /// <param name="entity"></param>
        public void Handle(Entity entity)
        {
            // The entity is marked handled before the nested routes run, so the outer dispatch
            // does not process the hyperlinks element again.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
