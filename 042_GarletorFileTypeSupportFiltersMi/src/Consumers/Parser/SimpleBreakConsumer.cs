/*
 * Turns a plain break into a single newline character. It adds that character as a text element to
 * the container currently open in the shared DocxParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
	internal class SimpleBreakConsumer
	{
		private readonly DocxParserContext _docxParserContext;

		private readonly GarletorFrameworkService _garletorFrameworkService;

		public SimpleBreakConsumer(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService)
		{
			_docxParserContext = docxParserContext;
			_garletorFrameworkService = garletorFrameworkService;
		}

		/// <summary>
		/// Consume takes no entity, so each call adds exactly one newline text element, whatever
		/// markup triggered it.
		/// </summary>
		public virtual void Consume()
		{
			AddText();
		}

		private void AddText()
		{
			var element = _garletorFrameworkService.CreateText('\n');
			_docxParserContext.AddElementInCurrentContainer(element);
		}
	}
}
