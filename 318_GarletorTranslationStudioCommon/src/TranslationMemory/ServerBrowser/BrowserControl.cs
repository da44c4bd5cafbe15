using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	/// <summary>
	/// Lists the server objects of one kind that a server browser picks from, by name. When the server cannot be read
	/// the list stays empty and shows why.
	/// </summary>
	public abstract class BrowserControl : UserControl, IBrowserControl
	{
		private readonly ListView _listView;
		private readonly Label _errorLabel;
		private List<object> _selected = new List<object>();
		private bool _selecting;

		protected BrowserControl()
		{
			_listView = new ListView
			{
				Name = "_listView",
				Dock = DockStyle.Fill,
				View = View.List,
				MultiSelect = false,
				HideSelection = false
			};
			_listView.DoubleClick += ListView_DoubleClick;
			_listView.SelectedIndexChanged += ListView_SelectedIndexChanged;
			_errorLabel = new Label
			{
				Name = "_errorLabel",
				Dock = DockStyle.Bottom,
				Height = 40,
				ForeColor = Color.Red,
				Visible = false
			};
			Controls.Add(_listView);
			Controls.Add(_errorLabel);
		}

		public event Action<BrowserControl> ItemDoubleClick;

		public TranslationProviderServer TranslationProviderServer { get; set; }

		public abstract string HelpId { get; }

		public bool HasErrors { get; private set; }

		/// <summary>
		/// The objects of the server to list.
		/// </summary>
		protected abstract IEnumerable<object> LoadItems();

		/// <summary>
		/// The name an object is listed (and matched) by.
		/// </summary>
		protected abstract string GetName(object item);

		public void RefreshData()
		{
			var selected = SelectedObjects;
			_listView.Items.Clear();
			_selected = new List<object>();
			HasErrors = false;
			_errorLabel.Visible = false;
			if (TranslationProviderServer == null)
			{
				return;
			}

			List<object> items;
			try
			{
				items = LoadItems().ToList();
			}
			catch (Exception ex)
			{
				HasErrors = true;
				_errorLabel.Text = ex.Message;
				_errorLabel.Visible = true;
				return;
			}
			foreach (var item in items)
			{
				_listView.Items.Add(new ListViewItem(GetName(item)) { Tag = item });
			}
			SelectedObjects = selected;
		}

		public object SelectedObject
		{
			get { return SelectedObjects.FirstOrDefault(); }
			set { SelectedObjects = value == null ? new List<object>() : new List<object> { value }; }
		}

		public List<object> SelectedObjects
		{
			get { return new List<object>(_selected); }
			set
			{
				// Matched by name: the objects given may be other copies of those listed (read before, or elsewhere).
				var names = new HashSet<string>((value ?? new List<object>()).Select(GetName).Where(name => name != null),
					StringComparer.OrdinalIgnoreCase);
				var items = _listView.Items.Cast<ListViewItem>().ToList();
				_selecting = true;
				try
				{
					foreach (var item in items)
					{
						item.Selected = names.Contains(item.Text);
					}
				}
				finally
				{
					_selecting = false;
				}
				_selected = items.Where(item => names.Contains(item.Text)).Select(item => item.Tag).ToList();
			}
		}

		public string SelectedObjectName
		{
			get
			{
				var selected = SelectedObject;
				return selected == null ? null : GetName(selected);
			}
		}

		public UserControl GetControl()
		{
			return this;
		}

		private void ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The user's choice; one made through SelectedObjects is kept as it sets it.
			if (!_selecting)
			{
				_selected = _listView.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag).ToList();
			}
		}

		private void ListView_DoubleClick(object sender, EventArgs e)
		{
			if (SelectedObject != null)
			{
				ItemDoubleClick?.Invoke(this);
			}
		}
	}
}
