/*
 * Routes a w:tab entity to the tab consumer, but only when its name matches w:tab ignoring case
 * and the scope context reports it inside a w:r run; any other entity returns without touching the
 * shared parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class TabRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly EntityScopeContext _scope;
        private readonly TabConsumer _tabConsumer;

        public TabRoute(DocxParserProcessingContext context, EntityScopeContext scope, TabConsumer tabConsumer)
        {
            _context = context;
            _scope = scope;
            _tabConsumer = tabConsumer;
        }

        /// <summary>
        /// Handles inner w:r tab entity
        /// </summary>
        /// <param name="entity">Parser entity</param>
        public void Handle(Entity entity)
        {
            if (!CanHandle(entity))
            {
                return;
            }

            // Only an accepted tab is marked handled, and this happens before the consumer runs.
            _context.SetEntityHandled();
            _tabConsumer.Consume();
        }

        private bool CanHandle(Entity entity)
        {
            // The name test ignores case, so W:TAB also matches.
            if (!entity.Name.Equals("w:tab", System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // A w:tab outside a run, such as a tab stop definition in paragraph properties, is
            // rejected here.
            if (!_scope.IsInScope("w:r"))
            {
                return false;
            }

            return true;
        }
    }
}
