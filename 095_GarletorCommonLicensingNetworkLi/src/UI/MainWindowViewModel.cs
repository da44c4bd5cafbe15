/*
 * Drives the main license window. It loads the activated licenses into an observable collection
 * for the grid, activates a code for a chosen quantity, and deactivates one or several
 * activations. Each operation sets IsBusy, calls the data service, and refills the collection from
 * the returned list through UpdateGridView. It then shows an info notification. Failures are
 * marked handled and passed to the exception handler with an error code. Command availability
 * comes from predicates that check for a GUID activation code and an in-range quantity, which
 * CommandManager re-queries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic;
using Garletor.Common.Licensing.NetworkLicenseServer.Mvvm;
using Garletor.Common.Licensing.NetworkLicenseServer.Utils;
using Garletor.Common.Licensing.Provider.Core.Exceptions;

namespace Garletor.Common.Licensing.NetworkLicenseServer.UI
{
	internal class MainWindowViewModel : ViewModelBase
	{
		/// <summary>
		/// Upper bound shared by the QtyToActivate clamp, the activation check and the increase
		/// command.
		/// </summary>
		private const int MaxAllowedActivatedLicenses = 1000;
		private readonly ILogger<MainWindowViewModel> _log;
		private readonly IDataService _dataService;
		private readonly INotificationPresenter _notificationPresenter;
		private readonly IExceptionHandler _exceptionHandler;
		/// <summary>
		/// The same instance stays bound to the grid. UpdateGridView clears and refills it instead
		/// of assigning a new one, so no AllLicenses change notice is raised on reload.
		/// </summary>
		private ObservableCollection<LicenseItem> _allLicenses = new ObservableCollection<LicenseItem>();
		private string _activationCode;
		private int _qtyToActivate = 1;
		private bool _isBusy;

		public MainWindowViewModel(IDataService dataService, INotificationPresenter notificationPresenter, IExceptionHandler exceptionHandler, ILoggerFactory logFactory)
		{
			_log = logFactory.CreateLogger<MainWindowViewModel>();
			_dataService = dataService;
			_notificationPresenter = notificationPresenter;
			_exceptionHandler = exceptionHandler;

			// These async lambdas return void to ICommand, so Execute returns at the first await.
			// Service errors are caught by the try blocks in the awaited methods.
			ActivateCommand = new Command(async c => await ExecuteActivateAsync(), CanExecuteActivate);
			CopyTextBoxTextCommand = new Command(ExecuteCopyTextBoxToClipBoard);
			DeactivateLicenseCommand = new Command(async args => await ExecuteDeactivateSingleLicenseAsync(args), CanExecuteDeactivateSingleLicense);
			DeactivateMultipleLicensesCommand = new Command(async args => await ExecuteDeactivateLicensesAsync(args), CanExecuteDeactivateLicensesAsync);
			IncreaseQuantityToActivateCommand = new Command(IncreaseQuantityToActivate);
			DecreaseQuantityToActivateCommand = new Command(DecreaseQuantityToActivate);
		}

		public ICommand ActivateCommand { get; }

		public ICommand CopyTextBoxTextCommand { get; }

		public ICommand DeactivateLicenseCommand { get; }

		public ICommand DeactivateMultipleLicensesCommand { get; }

		public ICommand IncreaseQuantityToActivateCommand { get; }

		public ICommand DecreaseQuantityToActivateCommand { get; }

		public int QtyToActivate
		{
			get => _qtyToActivate;
			set
			{
				// Clamps to the range 0 to 1000: 1500 becomes 1000 and -3 becomes 0. Zero is
				// accepted here, but CanExecuteActivate rejects it, so activation stays disabled
				// at 0.
				var boundedValue = Math.Max(0, Math.Min(value, MaxAllowedActivatedLicenses));
				SetField(ref _qtyToActivate, boundedValue, nameof(QtyToActivate));
			}
		}

		public string ActivationCode
		{
			get => _activationCode;
			set => SetField(ref _activationCode, value, nameof(ActivationCode));
		}

		public bool IsBusy
		{
			get => _isBusy;
			set => SetField(ref _isBusy, value, nameof(IsBusy));
		}

		public ObservableCollection<LicenseItem> AllLicenses
		{
			get => _allLicenses;
			set => SetField(ref _allLicenses, value, nameof(AllLicenses));
		}

		/// <summary>
		/// Synchronous load. A null result or a service exception leaves the grid as it was; the
		/// exception is reported as ERR_SRV_READ_ACTIVATIONS.
		/// </summary>
		public void PopulateGrid()
		{
			IsBusy = true;
			try
			{
				var data = _dataService.LoadActivatedLicenses();
				if (data is null)
				{
					IsBusy = false;
					return;
				}

				UpdateGridView(data);
				IsBusy = false;
			}
			catch (Exception e)
			{
				IsBusy = false;
				e.MarkHandled();
				_exceptionHandler.Handle(e, _log, "Server load licenses", "ERR_SRV_READ_ACTIVATIONS");
			}
		}

		/// <summary>
		/// Empties the bound collection so the grid shows no rows after disposal.
		/// </summary>
		protected override void OnDispose()
		{
			AllLicenses.Clear();
		}

		private async Task ExecuteActivateAsync()
		{
			IsBusy = true;

			try
			{
				// The service returns the full updated list, which replaces the grid contents.
				// Only on success are the code and quantity reset, to empty and 1; after a failure
				// they stay for another try.
				UpdateGridView(await _dataService.ActivateLicenseAsync(ActivationCode, QtyToActivate));

				IsBusy = false;
				ActivationCode = string.Empty;
				QtyToActivate = 1;
				_notificationPresenter.ShowInfo(StringResources.LicensingServer_ActivationSuccessful);
			}
			catch (Exception e)
			{
				IsBusy = false;
				e.MarkHandled();
				_exceptionHandler.Handle(e, _log, "Server activation", "ERR_SRV_ACTIVATION");
			}
		}

		/// <summary>
		/// Enabled only for a non-empty code that parses as a GUID together with a quantity from 1
		/// to 1000. For example, the code abc or a quantity of 0 disables it.
		/// </summary>
		private bool CanExecuteActivate(object parameter)
		{
			if (string.IsNullOrEmpty(ActivationCode))
			{
				return false;
			}

			if (!Guid.TryParse(ActivationCode, out _))
			{
				return false;
			}

			if (QtyToActivate < 1 || QtyToActivate > MaxAllowedActivatedLicenses)
			{
				return false;
			}

			return true;
		}

		private async Task ExecuteDeactivateSingleLicenseAsync(object args)
		{
			// ToString needs a non-null parameter; CanExecuteDeactivateSingleLicense returns false
			// for null, which keeps a bound control disabled. Text that is not a GUID is ignored
			// without a message.
			var activationId = args.ToString();
			if (!string.IsNullOrWhiteSpace(activationId) && Guid.TryParse(activationId, out _))
			{
				var activationIds = new List<string> { activationId };
				await DeactivateLicensesAsync(activationIds);
			}
		}

		private bool CanExecuteDeactivateSingleLicense(object args)
		{
			if (args is null)
			{
				return false;
			}

			// A non-empty list enables the command. Execute then turns the list into text with
			// ToString, and deactivation happens only if that text is a GUID.
			if (args is System.Collections.IList items)
			{
				return items.Count > 0;
			}

			var activationId = args.ToString();
			return !string.IsNullOrWhiteSpace(activationId) && Guid.TryParse(activationId, out _);
		}

		private async Task ExecuteDeactivateLicensesAsync(object args)
		{
			// Items that are not LicenseItem are skipped, and the AIDs of the rest go to the
			// service in one call. If none remain, the service is still called, with an empty
			// list.
			if (args is System.Collections.IEnumerable items)
			{
				var activationIds = items
					.OfType<LicenseItem>()
					.Select(item => item.AID)
					.ToList();

				await DeactivateLicensesAsync(activationIds);
			}
		}

		private bool CanExecuteDeactivateLicensesAsync(object args)
		{
			return args is System.Collections.IList items && items.Count > 0;
		}

		/// <summary>
		/// A null parameter does nothing; any other parameter is copied to the clipboard as its
		/// ToString text.
		/// </summary>
		public void ExecuteCopyTextBoxToClipBoard(object args)
		{
			if (args is null)
			{
				return;
			}

			Clipboard.SetText(args.ToString());
		}

		private async Task DeactivateLicensesAsync(List<string> activationIds)
		{
			IsBusy = true;
			try
			{
				var data = await _dataService.DeactivateLicensesAsync(activationIds);
				if (data is null)
				{
					IsBusy = false;
					return;
				}

				// Counted before UpdateGridView replaces the rows. For example, 5 rows with 3
				// returned gives 2 and the plural message. A result of 1 or less, including a
				// negative one when the list grew, gives the singular message.
				var numberOfDeactivatedLicense = AllLicenses.Count - data.Count;
				UpdateGridView(data);

				IsBusy = false;
				var msg = (numberOfDeactivatedLicense > 1) ? StringResources.LicensingServer_DeactivatedLicenses : StringResources.LicensingServer_DeactivatedLicense;
				_notificationPresenter.ShowInfo(msg);
			}
			catch (Exception e)
			{
				IsBusy = false;
				e.MarkHandled();
				_exceptionHandler.Handle(e, _log, "Server deactivation", "ERR_SRV_DEACTIVATION");
			}
		}

		/// <summary>
		/// Clears and re-adds the items one by one, so the grid receives a Reset and then one Add
		/// per license.
		/// </summary>
		private void UpdateGridView(List<LicenseItem> licenseActivations)
		{
			AllLicenses.Clear();
			foreach (var item in licenseActivations)
			{
				AllLicenses.Add(item);
			}
		}

		/// <summary>
		/// Steps up by one and does nothing at 1000, in line with the setter's clamp.
		/// </summary>
		private void IncreaseQuantityToActivate(object args)
		{
			if (QtyToActivate < MaxAllowedActivatedLicenses)
			{
				QtyToActivate++;
			}
		}

		/// <summary>
		/// Steps down by one and does nothing at 0. That leaves 0 reachable, which disables
		/// activation.
		/// </summary>
		private void DecreaseQuantityToActivate(object args)
		{
			if (QtyToActivate > 0)
			{
				QtyToActivate--;
			}
		}
	}
}
