using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Events;
using Garletor.RalbeTia.Interfaces;

namespace Garletor.RalbeTia.ViewModel
{
	/// <summary>
	/// The pages of a tips window (welcome, tips, all tips), one shown at a time: a page asks for
	/// another by publishing its id (<see cref="ShowPageEvent"/>). It keeps the pages shown, in order.
	/// </summary>
	public class HostViewModel : ViewModelBase, IDisposable
	{
		private readonly List<string> _visitedPages = new List<string>();
		private readonly IDisposable _showPageSubscription;

		public HostViewModel(IEventAggregator eventAggregator, IList<IRalbeTiaViewModel> pages)
		{
			Pages = pages;
			_showPageSubscription = eventAggregator.GetEvent<ShowPageEvent>().Subscribe(e => ShowPage(e.PageId));
			ShowPage(pages.First().Id);
		}

		public IList<IRalbeTiaViewModel> Pages { get; }

		public IRalbeTiaViewModel CurrentPage
		{
			get => Get<IRalbeTiaViewModel>();
			private set => Set(value);
		}

		/// <summary>
		/// The ids of the pages shown, each once, in the order they were first shown.
		/// </summary>
		public List<string> GetVisitedPages()
		{
			return _visitedPages.ToList();
		}

		/// <summary>
		/// Shows the page with the id; an id of no page of this window leaves the page shown.
		/// </summary>
		public void ShowPage(string pageId)
		{
			var page = Pages.FirstOrDefault(p => p.Id == pageId);
			if (page == null)
			{
				return;
			}

			if (!_visitedPages.Contains(page.Id))
			{
				_visitedPages.Add(page.Id);
			}
			CurrentPage = page;
		}

		/// <summary>
		/// Ends listening, the pages' own listening too.
		/// </summary>
		public void Dispose()
		{
			_showPageSubscription.Dispose();
			foreach (var page in Pages.OfType<IDisposable>())
			{
				page.Dispose();
			}
		}
	}
}
