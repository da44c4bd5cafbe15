using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// The sub-paragraph that takes the text of a run of an equation (m:r), offered for
    /// translation with the equation context.
    /// </summary>
    internal class MathTranslatableTextService
    {
        private readonly SubParagraphUnitService _subParagraphUnitService;

        public MathTranslatableTextService(SubParagraphUnitService subParagraphUnitService)
        {
            _subParagraphUnitService = subParagraphUnitService;
        }

        public virtual IParagraphUnit CreateParagraphUnit()
        {
            var paragraphUnit = _subParagraphUnitService.CreateCustomParagraphUnit(CustomContextDataFactory.CreateEquationContextData());
            paragraphUnit.SetDefaultContextMetadata(EquationConstants.EquationTranslatedTextKey, bool.TrueString);
            return paragraphUnit;
        }
    }
}
