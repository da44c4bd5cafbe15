namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure
{
	/// <summary>
	/// A page of the sign-in window (the web sign-in, the account list, the unsuccessful sign-in, the subscription
	/// deactivation); the window shows the one its view model's CurrentPage holds.
	/// </summary>
	public interface IAuthenticationViewModel
	{
	}
}
