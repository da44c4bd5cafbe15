using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Font conversion for specialized font entities, which differs from the base class only in
    /// never adding a hint attribute.
    /// </summary>
    internal class SpecializedFontEntityConvertor : FontEntityConvertor
    {
        public SpecializedFontEntityConvertor(LanguageService languageService, ParseStringToEntitiesService parseStringToEntitiesService, FontMappingRulesInterpreter fontMappingRulesInterpreter)
            : base(languageService, parseStringToEntitiesService, fontMappingRulesInterpreter)
        {
        }
        //since there is no hint attribute in font specialized entities we will not add it
        protected override void AddHintAttribute(Entity font) { }
    }
}
