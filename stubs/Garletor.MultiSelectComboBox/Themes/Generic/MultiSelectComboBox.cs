// Stand-in for the multi-select combo box library: the combo box in its plainest form. A toggle button shows the
// selected items and opens a drop-down with a text box that filters the items (through the filter service) and a list
// box in which several items can be selected. It keeps what its callers set and reports each selection change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Garletor.MultiSelectComboBox.API;
using Garletor.MultiSelectComboBox.EventArgs;

namespace Garletor.MultiSelectComboBox.Themes.Generic
{
	/// <summary>
	/// Sets its own template in code, so the named parts exist only once OnApplyTemplate runs;
	/// before that, OnItemsSourceChanged and SelectListItems return early. A change to
	/// SelectedItems, the items source or the filter text is copied into the list box by
	/// SelectListItems. The _synchronizing flag makes OnListSelectionChanged ignore the
	/// SelectionChanged events that this copying raises, so only a user's own clicks change
	/// SelectedItems and raise SelectedItemsChanged.
	/// </summary>
	public class MultiSelectComboBox : Control
	{
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			nameof(ItemsSource), typeof(IEnumerable), typeof(MultiSelectComboBox),
			new PropertyMetadata(null, (d, e) => ((MultiSelectComboBox)d).OnItemsSourceChanged()));

		public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(
			nameof(SelectedItems), typeof(IList), typeof(MultiSelectComboBox),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
				(d, e) => ((MultiSelectComboBox)d).SelectListItems()));

		public static readonly DependencyProperty FilterServiceProperty = DependencyProperty.Register(
			nameof(FilterService), typeof(IFilterService), typeof(MultiSelectComboBox), new PropertyMetadata(null));

		public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
			nameof(IsDropDownOpen), typeof(bool), typeof(MultiSelectComboBox),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		private ToggleButton _toggleButton;
		private TextBox _filterTextBox;
		private ListBox _listBox;
		private ICollectionView _view;
		private bool _synchronizing;

		public MultiSelectComboBox()
		{
			Template = CreateTemplate();
		}

		/// <summary>
		/// Raised when the user changes the selection.
		/// </summary>
		public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

		public IEnumerable ItemsSource
		{
			get => (IEnumerable)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		public IList SelectedItems
		{
			get => (IList)GetValue(SelectedItemsProperty);
			set => SetValue(SelectedItemsProperty, value);
		}

		public IFilterService FilterService
		{
			get => (IFilterService)GetValue(FilterServiceProperty);
			set => SetValue(FilterServiceProperty, value);
		}

		public bool IsDropDownOpen
		{
			get => (bool)GetValue(IsDropDownOpenProperty);
			set => SetValue(IsDropDownOpenProperty, value);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			_toggleButton = (ToggleButton)GetTemplateChild("PART_ToggleButton");
			_filterTextBox = (TextBox)GetTemplateChild("PART_FilterTextBox");
			_listBox = (ListBox)GetTemplateChild("PART_ListBox");
			_filterTextBox.TextChanged += (sender, e) => ApplyFilter(_filterTextBox.Text);
			_listBox.SelectionChanged += OnListSelectionChanged;
			OnItemsSourceChanged();
		}

		private static ControlTemplate CreateTemplate()
		{
			var toggleButton = new FrameworkElementFactory(typeof(ToggleButton), "PART_ToggleButton");
			toggleButton.SetValue(HorizontalContentAlignmentProperty, HorizontalAlignment.Left);
			toggleButton.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(IsDropDownOpen)) { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });

			var filterTextBox = new FrameworkElementFactory(typeof(TextBox), "PART_FilterTextBox");
			filterTextBox.SetValue(DockPanel.DockProperty, Dock.Top);
			var listBox = new FrameworkElementFactory(typeof(ListBox), "PART_ListBox");
			listBox.SetValue(ListBox.SelectionModeProperty, SelectionMode.Multiple);
			listBox.SetValue(MaxHeightProperty, 300.0);
			var dropDown = new FrameworkElementFactory(typeof(DockPanel));
			dropDown.AppendChild(filterTextBox);
			dropDown.AppendChild(listBox);
			var border = new FrameworkElementFactory(typeof(Border));
			border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
			border.SetValue(Border.BorderBrushProperty, SystemColors.ActiveBorderBrush);
			border.SetValue(Border.BackgroundProperty, SystemColors.WindowBrush);
			border.AppendChild(dropDown);

			var popup = new FrameworkElementFactory(typeof(Popup));
			popup.SetValue(Popup.StaysOpenProperty, false);
			popup.SetValue(Popup.PlacementProperty, PlacementMode.Bottom);
			popup.SetBinding(Popup.IsOpenProperty, new Binding(nameof(IsDropDownOpen)) { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
			popup.SetBinding(MinWidthProperty, new Binding(nameof(ActualWidth)) { RelativeSource = RelativeSource.TemplatedParent });
			popup.AppendChild(border);

			var root = new FrameworkElementFactory(typeof(Grid));
			root.AppendChild(toggleButton);
			root.AppendChild(popup);
			return new ControlTemplate(typeof(MultiSelectComboBox)) { VisualTree = root };
		}

		private void OnItemsSourceChanged()
		{
			if (_listBox == null)
			{
				return;
			}

			_view = ItemsSource == null ? null : new CollectionViewSource { Source = ItemsSource }.View;
			_listBox.ItemsSource = _view;
			ApplyFilter(_filterTextBox.Text);
			SelectListItems();
		}

		private void ApplyFilter(string text)
		{
			if (_view == null)
			{
				return;
			}

			FilterService?.SetFilter(text);
			_view.Filter = FilterService?.Filter;
			_view.Refresh();
			// Items a filter hid stay selected: the list box lost them, so they are selected again.
			SelectListItems();
		}

		/// <summary>
		/// Shows the selected items in the list box and on the toggle button.
		/// </summary>
		private void SelectListItems()
		{
			if (_listBox == null || _synchronizing)
			{
				return;
			}

			_synchronizing = true;
			try
			{
				var selected = SelectedItems?.Cast<object>().ToList() ?? new List<object>();
				_listBox.SelectedItems.Clear();
				foreach (var item in selected.Where(item => _listBox.Items.Contains(item)))
				{
					_listBox.SelectedItems.Add(item);
				}

				_toggleButton.Content = string.Join(", ", selected);
			}
			finally
			{
				_synchronizing = false;
			}
		}

		private void OnListSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_synchronizing)
			{
				return;
			}

			var selected = SelectedItems?.Cast<object>().ToList() ?? new List<object>();
			var added = e.AddedItems.Cast<object>().Where(item => !selected.Contains(item)).ToList();
			var removed = e.RemovedItems.Cast<object>().Where(selected.Contains).ToList();
			selected.RemoveAll(removed.Contains);
			selected.AddRange(added);

			// A list the caller bound is kept and changed in place; otherwise the control sets a new one.
			if (SelectedItems != null && !SelectedItems.IsReadOnly && !SelectedItems.IsFixedSize)
			{
				foreach (var item in removed)
				{
					SelectedItems.Remove(item);
				}

				foreach (var item in added)
				{
					SelectedItems.Add(item);
				}

				SelectListItems();
			}
			else
			{
				SelectedItems = new ArrayList(selected);
			}

			SelectedItemsChanged?.Invoke(this, new SelectedItemsChangedEventArgs(added, removed));
		}
	}
}
