using System;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model
{
	/// <summary>
	/// The community's own token, which the community gives for the user's cloud token.
	/// </summary>
	public class CommunityToken
	{
		public string Token { get; set; }

		public DateTime ExpiresAt { get; set; }

		public bool IsExpired => DateTime.UtcNow >= ExpiresAt.ToUniversalTime();
	}
}
