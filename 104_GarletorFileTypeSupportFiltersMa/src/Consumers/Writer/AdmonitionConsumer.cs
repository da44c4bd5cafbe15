/*
 * Copies a translated admonition title back into its Markdown block while the document is written.
 * Paragraph units whose first context is an admonition or an admonition title are accepted. The
 * matching-block service maps each unit to its source block, and only title units overwrite that
 * block's Title with the unit's target text; body units pass the filter but change nothing.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Parser.Admonitions;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
	internal class AdmonitionConsumer : Consumer<Message<IParagraphUnit>>
	{
		private readonly IMatchingBlockService _matchingBlockService;

		public AdmonitionConsumer(IMatchingBlockService matchingBlockService)
		{
			_matchingBlockService = matchingBlockService;
		}

		protected override bool CanConsume(Message<IParagraphUnit> message)
		{
			IList<IContextInfo> contexts = message.Element.Properties.Contexts.Contexts;
			if (contexts == null || contexts.Count == 0)
			{
				return false;
			}

			// Only the first context decides, and a unit with a null or empty context list is
			// skipped.
			return contexts[0].ContextType == "Admonition Title" || contexts[0].ContextType == "Admonition";
		}

		public override void Consume(Message<IParagraphUnit> message)
		{
			var paragraphUnit = message.Element;

			var admonitionBlock = _matchingBlockService.GetMatchingBlock(paragraphUnit) as AdmonitionBlock;

			// A null match or a matched block of another type leaves the unit untouched, because
			// the as-cast yields null in both cases.
			if (admonitionBlock == null)
			{
				return;
			}

			var contextType = paragraphUnit.Properties.Contexts.Contexts[0].ContextType;

			HandleTitleTranslation(admonitionBlock, paragraphUnit, contextType);
		}

		private static void HandleTitleTranslation(AdmonitionBlock admonitionBlock, IParagraphUnit paragraphUnit,
			string contextType)
		{
			if (contextType != "Admonition Title")
			{
				return;
			}

			admonitionBlock.Title = paragraphUnit.Target.ToString();
		}
	}
}
