namespace Garletor.LanguageCloud.Contracts.Account.To
{
	/// <summary>
	/// A request whose operation has to be authorized against the subscription before it runs;
	/// it travels as the original request of a <see cref="SubscriptionAuthorizationRequest"/>.
	/// </summary>
	public interface ISubscriptionAuthorizable
	{
	}
}
