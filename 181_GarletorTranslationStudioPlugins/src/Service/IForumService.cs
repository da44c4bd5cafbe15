/*
 * Gives the community's forums as a collection a view can bind to and watch for changes.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Plugins.CommunityInside.Models;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Service
{
	public interface IForumService
	{
		Task<ObservableCollection<Forum>> GetCommunityForumsAsync();
	}
}
