namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI
{
    /// <summary>
    /// Represents the data used to create a new instance of the <see cref="CloudLoginWindow"/> dialog and display it
    /// </summary>
    public class CloudLoginDialogData
    {
        /// <summary>
        /// Gets or sets a flag indicating if the validation of the license should be done when the login dialog closes.
        /// </summary>
        public bool TriggerLicenseCheck { get; set; } = true;
    }
}
