/*
 * User control that lists named memory filters in a list box, each wrapped in an item whose text
 * is the filter name. Assigning Filters rebuilds the list and selects the first entry. The
 * selection can be read or set either as a filter or as an index.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
	public partial class FilterListBoxControl : UserControl
	{
		private IList<INamedTmFilter> _filters;

		public FilterListBoxControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hidden from the designer and never serialized into designer code.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IList<INamedTmFilter> Filters
		{
			get { return _filters; }
			set
			{
				_filters = value;
				PopulateControl();
			}
		}

		[Browsable(false)]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public INamedTmFilter SelectedFilter
		{
			get
			{
				FilterListItem info = _listBox.SelectedItem as FilterListItem;
				if (info == null)
				{
					return null;
				}
				else
				{
					return info.Filter;
				}
			}
			set
			{
				// Matching is by reference; a filter that is not in the list leaves the current
				// selection unchanged.
				foreach (FilterListItem info in _listBox.Items)
				{
					if (info.Filter == value)
					{
						_listBox.SelectedItem = info;
						break;
					}
				}
			}
		}

		[Browsable(false)]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get
			{
				return _listBox.SelectedIndex;
			}
			set
			{
				_listBox.SelectedIndex = value;
			}
		}

		private void PopulateControl()
		{
			_listBox.Items.Clear();

			if (_filters != null)
			{
				foreach (var filter in _filters)
				{
					_listBox.Items.Add(new FilterListItem() { Filter = filter });
				}
			}

			// An empty or null list leaves nothing selected, so SelectedFilter then returns null.
			if (_listBox.Items.Count > 0)
			{
				_listBox.SelectedIndex = 0;
			}
		}

		private class FilterListItem
		{
			public INamedTmFilter Filter { get; set; }

			public override string ToString()
			{
				if (Filter == null)
				{
					return string.Empty;
				}
				string s = Filter.Name;
				// Dirty filters get a trailing asterisk, so "Old TUs" shows as "Old TUs*".
				if (Filter.IsDirty)
				{
					s += "*";
				}
				return s;
			}
		}
	}
}
