/*
 * Writes math text back into an equation. The text is converted backward by the docx text
 * conversion service and written as an m:t element, preceded by the RunProperties metadata of the
 * current equation paragraph. That paragraph is looked up in the equation writer context by its
 * current paragraph id, so the id must be set before a MathTextFound message arrives.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.TextFoundRoutes
{
	internal class MathTextFoundRoute : IRoute<MathTextFound>
	{
		private readonly EquationWriterContext _equationWriterContext;
		private readonly DocxTextConversionService _docxTextConversionService;
		private readonly Func<TextWriter> _writerFactory;

		public MathTextFoundRoute(DocxTextConversionService docxTextConversionService, Func<TextWriter> writerFactory, EquationWriterContext equationWriterContext)
		{
			_docxTextConversionService = docxTextConversionService;
			_writerFactory = writerFactory;
			_equationWriterContext = equationWriterContext;
		}

		public bool CanHandle(MathTextFound message)
		{
			// Every MathTextFound message is accepted; no filtering happens here.
			return true;
		}

		public void Handle(MathTextFound mathText)
		{
			string convertedText = _docxTextConversionService.ConvertBackward(mathText.Text.Properties.Text);
			WriteText(convertedText);
		}

        private void WriteText(string convertedText)
        {
            string runProperties = GetCurrentParagraph().GetDefaultContextMetadata("RunProperties");
            TextWriter writer = _writerFactory();
            writer.WriteMultiple(runProperties, "<m:t>", convertedText, "</m:t>");
        }

		private IParagraphUnit GetCurrentParagraph()
		{
			return _equationWriterContext.GetParagarph(_equationWriterContext.CurrentParagaphId);
		}
	}
}
