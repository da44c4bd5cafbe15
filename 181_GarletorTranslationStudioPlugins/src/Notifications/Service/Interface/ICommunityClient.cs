using System;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface
{
	public interface ICommunityClient
	{
		/// <summary>
		/// The community's token for the user's cloud token; null when the community refuses it.
		/// </summary>
		Task<CommunityToken> GetCommunityTokenAsync(string languageCloudToken);

		/// <summary>
		/// The community's notifications newer than <paramref name="since"/>, as the community sends them (JSON).
		/// </summary>
		Task<string> GetNotificationsAsync(CommunityToken communityToken, DateTime since);
	}
}
