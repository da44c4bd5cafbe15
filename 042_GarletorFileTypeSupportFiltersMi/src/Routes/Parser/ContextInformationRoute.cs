/*
 * Dispatches entities to consumer actions looked up by entity name in an injected dictionary. This
 * happens for every entity while the parser is not inside a paragraph properties change.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ContextInformationRoute : IRoute<Entity>
	{
		private readonly Dictionary<string, Action<Entity>> _contextInformationConsumers;
		private readonly DocxParserContext _docxParserContext;

		public ContextInformationRoute(Dictionary<string, Action<Entity>> contextInformationConsumers,
				DocxParserContext docxParserContext)
		{
			_contextInformationConsumers = contextInformationConsumers;
			_docxParserContext = docxParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			// The entity itself is not inspected, so this route accepts any entity outside a
			// paragraph properties change.
			return _docxParserContext.IsInsideParagraphPropertiesChange == false;
		}

		public void Handle(Entity entity)
		{
			Action<Entity> consumer;
			// An entity name with no registered consumer is passed over without error.
			if (_contextInformationConsumers.TryGetValue(entity.Name, out consumer))
			{
				consumer.Invoke(entity);
			}
		}
	}
}
