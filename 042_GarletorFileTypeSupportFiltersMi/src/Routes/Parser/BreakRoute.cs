/*
 * Handles w:br only inside a w:r scope. Breaks with attributes go to SpecialBreakConsumer, and
 * bare breaks go to SimpleBreakConsumer.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class BreakRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly EntityScopeContext _scope;
		private readonly SimpleBreakConsumer _simpleBreakConsumer;
		private readonly SpecialBreakConsumer _specialBreakConsumer;

		public BreakRoute(
			DocxParserContext context, 
			EntityScopeContext scope,
			SimpleBreakConsumer simpleBreakConsumer,
			SpecialBreakConsumer specialBreakConsumer)
		{
			_context = context;
			_scope = scope;
			_simpleBreakConsumer = simpleBreakConsumer;
			_specialBreakConsumer = specialBreakConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:br";
		}

		public void Handle(Entity entity)
		{
			// Outside a run, the method returns before SetEntityHandled, so the entity stays
			// unmarked.
			if (!_scope.IsInScope("w:r"))
			{
				return;
			}

			_context.SetEntityHandled();
			// Any attribute at all selects the special consumer, which receives the entity so it
			// can read the attributes. A break with none goes to the simple consumer, which takes
			// no argument.
			if (entity.Attributes.Any())
			{
				_specialBreakConsumer.Consume(entity);
				return;
			}

			_simpleBreakConsumer.Consume();
		}
	}
}
