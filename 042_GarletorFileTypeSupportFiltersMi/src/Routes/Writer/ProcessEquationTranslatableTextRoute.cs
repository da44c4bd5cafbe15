/*
 * Appends each paragraph unit it is given to the shared EquationWriterContext's EquationTexts
 * collection. It implements no IRoute and has no CanHandle, so callers invoke Handle directly.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class ProcessEquationTranslatableTextRoute
    {
        private readonly EquationWriterContext _equationWriterContext;

        public ProcessEquationTranslatableTextRoute(EquationWriterContext equationWriterContext)
        {
            _equationWriterContext = equationWriterContext;
        }

        public void Handle(IParagraphUnit paragraphUnit)
        {
            _equationWriterContext.EquationTexts.Add(paragraphUnit);
        }
    }
}
