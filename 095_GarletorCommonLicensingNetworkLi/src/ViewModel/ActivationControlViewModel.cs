using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Common.Licensing.NetworkLicenseServer.ViewModel.Common;

namespace Garletor.Common.Licensing.NetworkLicenseServer.ViewModel
{
    /// <summary>
    /// Validates the activation code and quantity and raises the static activation event that the
    /// dashboard subscribes to.
    /// </summary>
    internal class ActivationControlViewModel : ViewModelBase, IDataErrorInfo
    {

        private string activationCode;
        /// <summary>
        /// Starts at 1, the lowest quantity that passes the enable check below.
        /// </summary>
        private double qtyToActivate = 1;

        /// <summary>
        /// Holds the activation code for a license
        /// </summary>
        public string ActivationCode
        {
            get { return activationCode; }
            set { SetField(ref activationCode, value, nameof(ActivationCode)); }
        }
        
        /// <summary>
        /// Holds the quantity to activate value for the activation code
        /// </summary>
        public double QtyToActivate
        {
            get { return qtyToActivate; }
            set { SetField(ref qtyToActivate, value, nameof(QtyToActivate)); }
        }

        private readonly ICommand activateCommand;
        private readonly ICommand canActivateLicenseCommand;

        public ICommand Activate
        {
            get { return activateCommand; }
        }

        public ICommand CanActivateLicenseCommand
        {
            get { return canActivateLicenseCommand; }
        }

        public delegate void LicenseActivationHandler(string activationCode, int qty);
        /// <summary>
        /// Initialised to an empty handler so raising it never needs a null check, even with no
        /// subscribers.
        /// </summary>
        public static event LicenseActivationHandler OnLicenseActivated = (e, p) => { };

        public ActivationControlViewModel()
        {
            // Execution is gated on ActivateCommandEnabled, which only
            // ShouldEnableActivationButton sets.
            activateCommand = new Command(ActivateCommand, ValidateUserInput);
            canActivateLicenseCommand = new Command(ShouldEnableActivationButton, null);
        }

        /// <summary>
        /// Execute the Activation
        /// </summary>
        /// <param name="parameter"></param>
        private void ActivateCommand(object parameter)
        {
            // The cast truncates, but the enable check already requires a whole number, so 5.0
            // becomes 5.
            OnLicenseActivated(ActivationCode, (int)qtyToActivate);
            // Clearing the code makes the same code unlikely to be submitted twice by accident.
            ActivationCode = string.Empty;
        }
        
        /// <summary>
        /// Enables the activation button based on input
        /// </summary>
        /// <param name="parameter"></param>
        private void ShouldEnableActivationButton(object parameter)
        {
            // Reset first so every early return below leaves the button disabled.
            ActivateCommandEnabled = false;

            if (parameter == null)
                return;

            if (!(parameter is TextBox))
                return;

            if (string.IsNullOrEmpty((parameter as TextBox).Text))
                return;

            // The code must parse as a GUID; other text keeps the button disabled.
            if (!Guid.TryParse((parameter as TextBox).Text.ToString(), out var value))
                return;

            // The quantity must stay within 1 to 1000 inclusive.
            if ((QtyToActivate < 1) || (QtyToActivate > 1000))
                return;

            // Rejects fractions: 2.5 differs from (int)2.5 = 2, so it fails.
            if (QtyToActivate != (int)QtyToActivate)
                return;

            ActivateCommandEnabled = true;

        }

        private bool activateCommandEnabled;

        public bool ActivateCommandEnabled
        {
            get { return activateCommandEnabled; }
            set { SetField(ref activateCommandEnabled, value, nameof(ActivateCommandEnabled)); }
        }

        /// <summary>
        /// Determines whether data is valid for access
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>bool 'true' if valid else 'false'</returns>
        public bool ValidateUserInput(object parameter)
        {
            // Reflects only the last result of ShouldEnableActivationButton, not the current text.
            return ActivateCommandEnabled;
        }

        /// <summary>
        /// Validate data errors and returns them accordingly
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns>string - returns string error or null if no error</returns>
        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(this.QtyToActivate))
                {
                    // Reports the same whole-number rule to the binding so the field can show an
                    // error.
                    if (this.QtyToActivate != (int)this.QtyToActivate)
                    {
                        return StringResources.LicensingServer_NoDecimalQuantity;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Error information property required by IDataErrorInfo interface
        /// </summary>
        public string Error => string.Empty;
    }
}
