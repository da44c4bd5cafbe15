namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.EventHandlers
{
	/// <summary>
	/// The user signed in or out of the cloud.
	/// </summary>
	public delegate void CredentialsChangedEventHandler();
}
