/*
 * Turns a carriage return into a text element holding the '\r' character and adds it to the
 * parser's current container. Consume takes no entity, so every call adds exactly one such text,
 * whatever markup triggered it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class CarriageReturnConsumer
    {
        #region - Private Fields -

        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        #endregion

        #region Constructors

        public CarriageReturnConsumer(DocxParserProcessingContext docxParserContext,
            GarletorFrameworkService garletorFrameworkService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        #endregion

        #region - Public Methods -

        public virtual void Consume()
        {
            AddText();
        }

        #endregion

        #region Private Methods

        private void AddText()
        {
            // The text goes into whichever container DocxParserProcessingContext currently points
            // at, so that container has to be set before Consume is called.
            IText text = _garletorFrameworkService.CreateText(Constants.SpecialCharactersConstants.CarriageReturn);
            _docxParserContext.AddElementInCurrentContainer(text);
        }
        #endregion

    }
}
