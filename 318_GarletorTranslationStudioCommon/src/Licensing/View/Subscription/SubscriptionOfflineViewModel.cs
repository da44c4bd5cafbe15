/*
 * Page data for the offline and grace-period subscription views. Title, Description and
 * ShowDeactivate are stored through ViewModelBase's Get and Set, keyed by property name. The two
 * commands are plain properties that the owning view model assigns when it creates the page.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Common.Licensing.View.Subscription
{
    internal class SubscriptionOfflineViewModel : ViewModelBase
    {
        public ICommand CommandDeactivateOffline { get; set; }

        public ICommand CommandRetry { get; set; }

        public string Description
        {
            get => Get<string>(nameof(Description));
            set => Set<string>(name: nameof(Description), value);
        }

        public bool ShowDeactivate
        {
            get => Get<bool>(nameof(ShowDeactivate));
            set => Set<bool>(nameof(ShowDeactivate), value);
        }

        public string Title
        {
            get => Get<string>(nameof(Title));
            set => Set<string>(name: nameof(Title), value);
        }
    }
}
