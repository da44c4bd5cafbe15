/*
 * Fetches the community's forum list over HTTP and returns it as an observable collection; the
 * configuration provider is built here rather than passed in.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.TranslationStudio.Plugins.CommunityInside.Models;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Configuration;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Service
{
	/// <summary>
	/// The community's forums, from api/forums at the community's configured address.
	/// </summary>
	public class ForumService : IForumService
	{
		private readonly ICommunityConfigurationProvider _communityConfigurationProvider = new CommunityConfigurationProvider(new ConfigurationManagerWrapper());

		public async Task<ObservableCollection<Forum>> GetCommunityForumsAsync()
		{
			using (var client = new System.Net.Http.HttpClient())
			{
				// The path is appended to CommunityUrl as written; GetStringAsync throws for a
				// non-success status, so errors reach the caller.
				var json = await client.GetStringAsync(_communityConfigurationProvider.CommunityUrl + "/api/forums").ConfigureAwait(false);
				// A JSON null body deserializes to null and gives an empty collection.
				return new ObservableCollection<Forum>(new JsonConverter().Deserialize<List<Forum>>(json) ?? new List<Forum>());
			}
		}
	}
}
