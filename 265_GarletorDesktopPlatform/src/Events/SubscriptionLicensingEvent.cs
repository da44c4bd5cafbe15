/*
 * Carries an error message and an error title, in that constructor order, both read-only
 * afterwards.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class SubscriptionLicensingEvent
	{
		public SubscriptionLicensingEvent(string errorMessage, string errorTitle)
		{
			ErrorMessage = errorMessage;
			ErrorTitle = errorTitle;
		}

		public string ErrorMessage { get; }
		public string ErrorTitle { get; }
	}
}
