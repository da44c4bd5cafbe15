using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events
{
    /// <summary>
    /// Event fired when the user selects a different project template.
    /// </summary>
    public class ProjectTemplateChangedEvent
    {
        /// <summary>
        /// The template chosen, set only inside this assembly.
        /// </summary>
        public ProjectTemplateModel SelectedProjectTemplate { get; internal set; }
    }
}
