/*
 * Event payload holding a settable file list, which stays null until a publisher assigns it.
 */
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events
{
    public class ProjectFilesChangedEvent
    {
        public ObservableImmutableList<File> Files { get; set; }
    }
}
