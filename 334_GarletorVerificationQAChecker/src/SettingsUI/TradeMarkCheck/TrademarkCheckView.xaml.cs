/*
 * Code-behind for the trademark view plus its view model, which decides once, in the constructor,
 * whether the page is enabled for the project and which header message to show.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.TradeMarkCheck
{
    /// <summary>
    /// Interaction logic for TrademarkCheckView.xaml
    /// </summary>
    public partial class TrademarkCheckView : UserControl, IQAVerificationView
    {
        public TrademarkCheckView()
        {
            InitializeComponent();
        }
    }

    public class TrademarkCheckViewModel : ValidationViewModelBase
    {
        public TrademarkCheckViewModel(
            IVerificationSettingsPageStrategy verificationStrategy,
            ProjectApi.IProject project)
        {
            IsEnabled = verificationStrategy.IsPageEnabledFor(project);
            // The message is empty when the page is enabled and otherwise comes from the strategy
            // for the same project.
            DisabledHeaderMessage = IsEnabled ? string.Empty : verificationStrategy.GetDisabledMessageFor(project);
        }

        public string DisabledHeaderMessage { get; }

        public bool IsEnabled
        {
            get => Get<bool>();
            set => Set(value);
        }
    }
}
