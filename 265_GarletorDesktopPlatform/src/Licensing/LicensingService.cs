using System;
using System.Windows;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing;

namespace Garletor.Desktop.Platform.Licensing
{
	/// <summary>
	/// The application's licence as the rest of the application sees it: which features are
	/// active and under what name. At start-up the licence must be authorized and valid on this
	/// machine, else the user is offered the licensing dialog; without a licence the application
	/// does not start.
	/// </summary>
	internal class LicensingService : AbstractService, ILicensingService
	{
		private readonly IStudioLicense _studioLicense;
		private readonly IPerpetualLicense _perpetualLicense;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger<LicensingService> _logger;
		private readonly IContainer _container;

		public LicensingService(IStudioLicense studioLicense, IPerpetualLicense perpetualLicense, IEventAggregator eventAggregator, ILogger<LicensingService> logger, IContainer container)
		{
			_container = container;
			_studioLicense = studioLicense;
			_perpetualLicense = perpetualLicense;
			_eventAggregator = eventAggregator;
			_logger = logger;
		}

		public string LicenseName => _studioLicense.LicenseName;

		public int? MaxTargetLanguages => _studioLicense.MaxTargetLanguages;

		public int? MaxTranslationUnits => _studioLicense.IsLicenseAuthorized() ? _perpetualLicense.MaxTranslationUnits : 0;

		public bool IsFeatureActive(string feature)
		{
			return _studioLicense.IsFeatureActive(feature);
		}

		/// <summary>
		/// True when a licence is in force and valid on this machine; when it is not and
		/// showDialog is set, the user may activate one in the licensing dialog first.
		/// </summary>
		public bool StartupLicenseCheck(bool showDialog)
		{
			_studioLicense.Initialize();
			if (IsLicensed())
			{
				_studioLicense.RefreshTelemetryData();
				return true;
			}

			_logger.LogWarning("No valid licence is in force.");
			if (!showDialog)
			{
				return false;
			}

			ShowLicenseDialog();
			return IsLicensed();
		}

		public void ShowLicenseDialog()
		{
			if (_container.CanResolve(typeof(ILicensingWindowService)))
			{
				_container.GetInstance<ILicensingWindowService>().ShowLicensingWindow();
				return;
			}

			var dialog = _perpetualLicense.GetLicensingDialog(_perpetualLicense.GetLicensingFormConfiguration());
			var window = new Window
			{
				Content = dialog,
				Title = LicenseName,
				SizeToContent = SizeToContent.WidthAndHeight,
				WindowStartupLocation = WindowStartupLocation.CenterScreen
			};
			dialog.CloseUI += (s, e) => window.Close();
			dialog.LicenseStatusChanged += (s, e) => _eventAggregator.Publish(new ProductLicenseChangedEvent());
			window.ShowDialog();
		}

		private bool IsLicensed()
		{
			return _studioLicense.IsLicenseAuthorized() && _studioLicense.IsLicenseValidForCurrentMachine();
		}
	}
}
