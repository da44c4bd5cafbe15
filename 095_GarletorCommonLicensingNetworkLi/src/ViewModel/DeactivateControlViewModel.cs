/*
 * Backs a deactivation input field. A command run with the TextBox enables deactivation only when
 * the box's text parses as a GUID. The deactivate command then raises the static DeactivateLicense
 * event with ActivationID and clears the field. Because the event is static, every subscriber
 * receives IDs from every instance.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Common.Licensing.NetworkLicenseServer.Mvvm;

namespace Garletor.Common.Licensing.NetworkLicenseServer.ViewModel
{
	internal class DeactivateControlViewModel : ViewModelBase
	{
		private string _activationID;
		private bool activateCommandEnabled;

		public static event Action<string> DeactivateLicense;

		public DeactivateControlViewModel()
		{
		}

		public string ActivationID
		{
			get
			{
				return _activationID;
			}
			set
			{
				SetField(ref _activationID, value, nameof(ActivationID));
			}
		}

		public bool ActivateCommandEnabled
		{
			get
			{
				return activateCommandEnabled;
			}
			set
			{
				SetField(ref activateCommandEnabled, value, nameof(ActivateCommandEnabled));
			}
		}

		private void DeactivateLicenseByAID(object args)
		{
			// With no subscribers nothing is raised and ActivationID is kept.
			if (DeactivateLicense is not null)
			{
				DeactivateLicense(ActivationID);
				ActivationID = string.Empty;
			}
		}

		private bool ValidateUserInput(object args)
		{
			return ActivateCommandEnabled;
		}

		private void ShouldAllowDeactivation(object parameter)
		{
			ActivateCommandEnabled = false;
			if (parameter is not TextBox)
			{
				return;
			}

			var text = parameter is TextBox textBox ? textBox.Text : string.Empty;
			if (string.IsNullOrEmpty(text))
			{
				return;
			}

			if (!Guid.TryParse(text, out _))
			{
				return;
			}

			ActivateCommandEnabled = true;
		}

		/// <summary>
		/// Each read of these properties builds a new Command. CanExecute reads
		/// ActivateCommandEnabled, which only ShouldAllowDeactivation sets, so that command must
		/// run on text changes before deactivation becomes possible.
		/// </summary>
		public ICommand DeactivateLicenseCommand => new Command(DeactivateLicenseByAID, ValidateUserInput);

		public ICommand ShouldAllowDeactivationCommand => new Command(ShouldAllowDeactivation);
	}
}
