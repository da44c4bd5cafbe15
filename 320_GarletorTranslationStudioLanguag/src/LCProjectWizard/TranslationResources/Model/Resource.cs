/*
 * Holds one translation resource attached to an engine: its identity and kind, a single source and
 * target language, nullable capability flags and a penalty. It inherits ToolTipLanguages, and
 * LanguagesSelector picks its display template from Type.
 */
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model
{
    public class Resource : ToolTipLanguages
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public ResourceType Type { get; set; }
        public LanguageWrapper SourceLanguage { get; set; }
        public LanguageWrapper TargetLanguage { get; set; }
        public bool HasDetails { get; set; }
        public bool? CanTranslate { get; set; }
        public bool? CanConcordance { get; set; }
        public bool? CanUpdate { get; set; }
        public int Penalty { get; set; }
    }
}
