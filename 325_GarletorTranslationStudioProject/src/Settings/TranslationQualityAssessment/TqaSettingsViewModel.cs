/*
 * Holds the state of a translation quality assessment settings view: whether editing is enabled
 * for a project and, when it is not, the header message explaining why. Both are decided once,
 * from the page strategy, at construction.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
    public class TqaSettingsViewModel : ValidationViewModelBase
    {
        public TqaSettingsViewModel(ITqaSettingsPageStrategy tqaPageStrategy, IProject project)
        {
            IsEnabled = tqaPageStrategy.IsPageEnabledFor(project);
            DisabledHeaderMessage = IsEnabled ? string.Empty : tqaPageStrategy.GetDisabledMessageFor(project);
        }

        public string DisabledHeaderMessage { get; }

        public bool IsEnabled
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }
    }
}
