/*
 * Hosts the product activation window, which has one tab for a subscription and one for a
 * perpetual license. The constructor builds the subscription view model and a close command that
 * both tabs share. SetData then creates the perpetual-license control from the perpetual license
 * service and chooses the starting tab. Loading the window and any change in perpetual license
 * status both refresh the subscription view through UpdateUiAsync, and closing waits for that view
 * model's pending tasks. A perpetual license may be activated only while no subscription exists.
 */
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Licensing;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Dialogs;
using Garletor.TranslationStudio.Common.LanguageCloud;
using Garletor.TranslationStudio.Common.Licencing.View;
using Garletor.TranslationStudio.Common.Licensing.View.Subscription;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.Licensing.View
{
	[ExcludeFromCodeCoverage]
	internal partial class LicensingManagementWindow : DisplayWindow, IWindow<LicensingWindowData>
	{
		private ILicensingDialog _perpetualControl;
		private readonly ICommand _closeCommand;
		private readonly IMessageService _messageService;
		private readonly ISubscriptionLicense _subscriptionLicense;
		private readonly IPerpetualLicense _perpetualLicense;
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly SubscriptionMainViewModel _subscriptionViewModel;

		public LicensingManagementWindow(ISubscriptionLicense subscriptionLicense, IStudioLicense studioLicense,
										 ILanguageCloudService languageCloudService, ILanguageCloudUriHelper uriHelper,
										 IPerpetualLicense perpetualLicense, IProcessStarter processStarter,
										 ISubscriptionCache subscriptionCache, IMessageService messageService,
										 IExceptionHandlingService exceptionHandlingService, IJoinableTaskFactory joinableTaskFactory,
										 ITaskWaiter taskWaiter, IApiClientBuilder apiClientBuilder,
										 IStudioWindow studioWindow, IDisplayService displayService, IHelpService helpService,
										 ILoggerFactory loggerFactory) : base(loggerFactory)
		{
			InitializeComponent();
			_subscriptionLicense = subscriptionLicense;
			_perpetualLicense = perpetualLicense;
			_messageService = messageService;
			_joinableTaskFactory = joinableTaskFactory;
			// Both the subscription view model and the perpetual dialog receive this command, so
			// either one closes this same window through WindowCloseCommand.
			_closeCommand = new RelayCommand(() =>
			{
				var command = new WindowCloseCommand(this);
				command.Execute(null);
			});
			ProductActivationTitleTextBlock.Text = string.Format(StringResources.ProductActivationWindowTitle, Garletor.Versioning.Versions.ProductDescription);

			// The retry-connection command and a help command for the context topic
			// Subscription_Licensing are built here and passed in together with the shared close
			// command.
			SubscriptionView.DataContext = _subscriptionViewModel = new SubscriptionMainViewModel(subscriptionLicense, studioLicense, languageCloudService, uriHelper, processStarter, subscriptionCache, messageService,
																								  exceptionHandlingService, joinableTaskFactory, taskWaiter,
																								  new RetryConnectionCommand(languageCloudService, apiClientBuilder, studioWindow, loggerFactory.CreateLogger<RetryConnectionCommand>()),
																								  _closeCommand, new RelayCommand(() => helpService.ShowContextHelp("Subscription_Licensing")), displayService, _loggerFactory.CreateLogger<SubscriptionMainViewModel>());
		}

		public void SetData(LicensingWindowData model)
		{
			// Creates _perpetualControl. PerpetualPanelLoaded relies on this having run, because
			// the field stays null until then.
			AddPerpetualLicenseUI(_closeCommand);
			// Opens on the first tab when the subscription is active, otherwise on the second tab.
			TabControl.SelectedIndex = _subscriptionLicense.IsActive ? 0 : 1;
		}

		private void AddPerpetualLicenseUI(ICommand closeCommand)
		{
			var perpetualConfiguration = _perpetualLicense.GetLicensingFormConfiguration();
			// Before the dialog is requested, the form configuration from the service is completed
			// with the application icon, the shared close command and this window as its owner.
			perpetualConfiguration.Icon = StudioIconSelector.GetApplicationIcon();
			perpetualConfiguration.CloseCommand = closeCommand;
			perpetualConfiguration.OwnerWindow = this;
			_perpetualControl = _perpetualLicense.GetLicensingDialog(perpetualConfiguration, null);
			// A perpetual license can be activated only while there is no subscription.
			_perpetualControl.CanActivateAPerpetual = !_subscriptionLicense.HasSubscription;
			_perpetualControl.LicenseStatusChanged += PerpetualControl_LicenseStatusChanged;
			PerpetualLicensePanel.Children.Add(_perpetualControl as UserControl);
		}

		private void PerpetualControl_LicenseStatusChanged(object sender, EventArgs e)
		{
			// A change in perpetual license status can change what the subscription tab should
			// show, so that tab is refreshed.
			_joinableTaskFactory.Run(_subscriptionViewModel.UpdateUiAsync);
		}

		private void WindowLoaded(object sender, RoutedEventArgs e)
		{
			_joinableTaskFactory.Run(_subscriptionViewModel.UpdateUiAsync);
		}

		private void WindowClosing(object sender, CancelEventArgs e)
		{
			try
			{
				// Waits for the outstanding tasks of the subscription view model. Any exception
				// from them is discarded so that it cannot stop the window from closing.
				_joinableTaskFactory.Run(_subscriptionViewModel.WaitForTasksAsync);
			}
			catch
			{
			}
		}

		private void PerpetualPanelLoaded(object sender, RoutedEventArgs e)
		{
			// This flag is set again every time the panel loads, because the subscription state
			// may have changed since SetData first set it.
			_perpetualControl.CanActivateAPerpetual = !_subscriptionLicense.HasSubscription;
		}
	}
}
