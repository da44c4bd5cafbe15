/*
 * Turns a carriage return met by the parser into a single text element holding '\r'. It appends
 * that element to whichever container the shared parser context currently treats as current.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class CarriageReturnConsumer
    {
        #region Private Members

        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        #endregion

        #region Constructors

        public CarriageReturnConsumer(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method takes no input, and each call adds a new text element, so two calls give two
        /// separate carriage-return texts.
        /// </summary>
        public virtual void Consume()
        {
            AddText();
        }

        #endregion

        #region Private Methods

        private void AddText()
        {
            var text = _garletorFrameworkService.CreateText('\r');
            _docxParserContext.AddElementInCurrentContainer(text);
        }

        #endregion
    }
}
