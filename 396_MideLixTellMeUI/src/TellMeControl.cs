using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI
{
	/// <summary>
	/// The TellMe box: the words typed are searched through the search data providers, the available actions found
	/// are listed, and the chosen one (Enter or a double click) runs and closes the popup.
	/// </summary>
	public class TellMeControl : UserControl, ITellMeControl, IPopupControl
	{
		private readonly ISearchDataProvider _searchDataProvider;
		private readonly TextBox _queryTextBox = new TextBox { Dock = DockStyle.Top };
		private readonly ListBox _suggestionsListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = nameof(ITellMeAction.Name) };
		private List<ISearchDataProvider> _providers = new List<ISearchDataProvider>();

		public TellMeControl(ISearchDataProvider searchDataProvider)
		{
			_searchDataProvider = searchDataProvider;
			Controls.Add(_suggestionsListBox);
			Controls.Add(_queryTextBox);
			_queryTextBox.TextChanged += (sender, e) => Search(_queryTextBox.Text);
			_queryTextBox.KeyDown += OnKeyDown;
			_suggestionsListBox.KeyDown += OnKeyDown;
			_suggestionsListBox.DoubleClick += (sender, e) => RunSelectedAction();
		}

		public Control Control => this;

		public event EventHandler RequestClosePopup;

		/// <summary>
		/// The actions found for the words last typed, as listed.
		/// </summary>
		public IEnumerable<ITellMeAction> Suggestions => _suggestionsListBox.Items.Cast<ITellMeAction>();

		/// <summary>
		/// The providers that answer the box's queries: those the studio's search names.
		/// </summary>
		public void InitializeProviders()
		{
			_providers = _searchDataProvider.GetProviderForQuery(string.Empty).ToList();
		}

		public void Search(string query)
		{
			if (_queryTextBox.Text != query)
			{
				_queryTextBox.Text = query;
				return;
			}

			_suggestionsListBox.Items.Clear();
			if (string.IsNullOrWhiteSpace(query))
			{
				return;
			}

			foreach (var action in _providers.SelectMany(provider => provider.SearchForSuggestion(query)).Where(action => action.IsAvailable))
			{
				_suggestionsListBox.Items.Add(action);
			}

			if (_suggestionsListBox.Items.Count > 0)
			{
				_suggestionsListBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Runs the chosen action, empties the box and asks the host to close the popup.
		/// </summary>
		public void RunSelectedAction()
		{
			var action = _suggestionsListBox.SelectedItem as ITellMeAction;
			if (action == null)
			{
				return;
			}

			Search(string.Empty);
			RequestClosePopup?.Invoke(this, EventArgs.Empty);
			action.Execute();
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				RunSelectedAction();
				e.Handled = true;
			}
		}
	}
}
