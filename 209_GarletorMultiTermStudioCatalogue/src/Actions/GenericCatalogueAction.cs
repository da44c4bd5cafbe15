/*
 * Base for the catalogue actions: after the platform's own initialisation, it looks up the
 * catalogue and termbase services from the window once and keeps them for derived actions.
 */
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    class GenericCatalogueAction : AbstractStaticAction
    {
        protected ICatalogueService _CatalogueService;
        protected ITermbaseService _TermbaseService;

        protected override void OnInit(IStudioWindow window)
        {
            base.OnInit(window);
            _CatalogueService = window.ServiceContext.GetService<ICatalogueService>();
            _TermbaseService = window.ServiceContext.GetService<ITermbaseService>();
        }

        /// <summary>
        /// Empty; each derived action supplies its own behaviour.
        /// </summary>
        public override void Execute()
        {
        }
    }
}
