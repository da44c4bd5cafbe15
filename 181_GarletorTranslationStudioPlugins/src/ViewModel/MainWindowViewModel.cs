/*
 * View model for the forum window, holding the forum collection and a loading flag. LoadList
 * fetches forums from IForumService and replaces the whole collection, and SortCommand sorts that
 * collection's default view by Title.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Data;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Plugins.CommunityInside.Models;
using Garletor.TranslationStudio.Plugins.CommunityInside.Service;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.ViewModel
{
	public class MainWindowViewModel : ViewModelBase
	{
		private readonly IForumService _forumService;

		public MainWindowViewModel(IForumService forumService)
		{
			_forumService = forumService;

			// The command parameter is the sort direction string that is passed to SortForumsList.
			SortCommand = new RelayCommand<string>((order) => { SortForumsList(order); });
            ForumsList = new ObservableCollection<Forum>();
        }

		public ObservableCollection<Forum> ForumsList { get { return Get(() => ForumsList); } set { Set(() => ForumsList, value); } }

		public bool IsLoading { get { return Get(() => IsLoading); } set { Set(() => IsLoading, value); } }

        public ICommand SortCommand { get; }

        public async Task LoadList()
		{
            try
            {
                IsLoading = true;
                var forums = await _forumService.GetCommunityForumsAsync().ConfigureAwait(false);
                // Assigning a new collection gives it a new default view, so any sort applied
                // earlier is not kept; also, after ConfigureAwait(false) this setter may run off
                // the UI thread.
                ForumsList = forums;
            }
            finally
            {
                // Runs even when the service throws, so the loading flag is reset while the
                // exception still reaches the caller.
                IsLoading = false;
            }
        }

		private void SortForumsList(string order)
		{
			// Only the exact string "asc" sorts ascending; any other value, including null, sorts
			// descending.
			var direction = order == "asc" ? ListSortDirection.Ascending : ListSortDirection.Descending;
			var defaultView = CollectionViewSource.GetDefaultView(ForumsList);
			// Clearing first keeps Title as the only sort key, so repeated clicks switch the
			// direction instead of adding more sort keys.
			defaultView?.SortDescriptions.Clear();
			defaultView?.SortDescriptions.Add(new SortDescription("Title", direction));
			defaultView?.Refresh();
		}
	}
}
