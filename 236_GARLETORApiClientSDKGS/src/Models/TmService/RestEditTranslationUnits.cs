/*
 * Edit request aimed at an explicit list of translation unit identifiers.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestEditTranslationUnits : RestEditTranslationUnitsBase
    {
        public List<RestTranslationUnitIdentifer> TranslationUnits { get; set; }
    }
}
