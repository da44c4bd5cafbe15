/*
 * Reports whether the regular-expression page is enabled for the current project, and, only when
 * it is not, the strategy's message explaining why; otherwise the message is empty.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.Verification.QAChecker.SettingsUI.RegularExpressions
{
	public class RegularExpressionsViewModel : ValidationViewModelBase
	{
		public RegularExpressionsViewModel(IVerificationSettingsPageStrategy verificationStrategy, IProject project)
		{
			IsEnabled = verificationStrategy.IsPageEnabledFor(project);
			DisabledHeaderMessage = IsEnabled
				? string.Empty
				: verificationStrategy.GetDisabledMessageFor(project);
		}

		public string DisabledHeaderMessage { get; }

		public bool IsEnabled
		{
			get => Get<bool>();
			set => Set(value);
		}
	}
}
