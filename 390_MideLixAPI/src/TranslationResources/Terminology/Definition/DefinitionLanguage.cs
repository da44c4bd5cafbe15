namespace MideLix.API.TranslationResources.Terminology.Definition
{
    /// <summary>
    /// A language of a termbase's definition.
    /// </summary>
    public class DefinitionLanguage : ILanguage
    {
        public string Name { get; set; }

        public string LanguageIsoCode { get; set; }

        public bool? TargetOnly { get; set; }

        public bool? IsBidirectional { get; set; }
    }
}
