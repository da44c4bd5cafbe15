/*
 * Reacts to a tab element that turns up while a run is open. CanHandle accepts the element only
 * when its name matches the tab constant and a run element is in the current scope. Handle then
 * calls SetEntityHandled on the parser context and lets the tab consumer take the tab.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TabRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly EntityScopeContext _scope;
		private readonly TabConsumer _tabConsumer;

		public TabRoute(DocxParserContext context, EntityScopeContext scope, TabConsumer tabConsumer)
		{
			_context = context;
			_scope = scope;
			_tabConsumer = tabConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			// The name is compared without regard to case, so a tab name in different letter case
			// still passes.
			if (!entity.Name.Equals(Constants.w_tab, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			// A tab element found with no run in scope is not handled here.
			if (!_scope.IsInScope(Constants.w_r))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set before the consumer runs, so it is already in place if
			// consumption throws.
			_context.SetEntityHandled();
			_tabConsumer.Consume();
		}
	}
}
