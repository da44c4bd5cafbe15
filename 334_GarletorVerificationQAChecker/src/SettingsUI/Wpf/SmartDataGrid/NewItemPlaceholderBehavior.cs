/*
 * Attaches to a DataGrid and replaces the grid's items with a private ObservableCollection. That
 * collection mirrors a source list and keeps one extra placeholder item, made by
 * PlaceholderFactory, at the end. The source comes from the ItemsSource property or from a
 * DataContext that implements IPlaceholderItems, and its change notifications are replayed into
 * the mirror. Pressing Enter on the last row, or moving the current cell off it, runs AddCommand
 * with the placeholder and appends a new one. The old placeholder stays in the mirror as a normal
 * row.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;
using NotifyCollectionChangedAction = System.Collections.Specialized.NotifyCollectionChangedAction;
using Garletor.Desktop.Platform.WPF.Helpers;

namespace Garletor.Verification.QAChecker.SettingsUI.Wpf.SmartDataGrid
{
	public class NewItemPlaceholderBehavior : Behavior<DataGrid>
	{
		public static readonly DependencyProperty AddCommandProperty =
			DependencyProperty.Register(nameof(AddCommand), typeof(ICommand), typeof(NewItemPlaceholderBehavior));

		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register(nameof(ItemsSource),
				typeof(IList), typeof(NewItemPlaceholderBehavior),
				new PropertyMetadata((d, e) => ((NewItemPlaceholderBehavior) d).ItemsSourceChanged((IList)e.NewValue, (IList)e.OldValue)));
		
		public static readonly DependencyProperty PlaceholderFactoryProperty =
			DependencyProperty.Register(nameof(PlaceholderFactory),
				typeof(Func<object>), typeof(NewItemPlaceholderBehavior),
			new PropertyMetadata((d,_) => ((NewItemPlaceholderBehavior)d).CreateNewPlaceholder()));

		/// <summary>
		/// The grid is bound only to this mirror; the source list is never given to the grid.
		/// </summary>
		private readonly ObservableCollection<object> _itemsSource = new();
		private object _placeholder;
		/// <summary>
		/// Records whether the current cell was on the last row at the previous CurrentCellChanged,
		/// so that leaving that row can be detected.
		/// </summary>
		private bool _placeholderHasFocus;

		public ICommand AddCommand
		{
			get => (ICommand) GetValue(AddCommandProperty);
			set => SetValue(AddCommandProperty, value);
		}

		public IList ItemsSource
		{
			get => (IList)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		public Func<object> PlaceholderFactory
		{
			get => (Func<object>)GetValue(PlaceholderFactoryProperty);
			set => SetValue(PlaceholderFactoryProperty, value);
		}

		public void AddPlaceholder()
		{
			// If AddCommand is null or refuses the placeholder, nothing changes and the same
			// placeholder stays at the end.
			if(!(AddCommand?.CanExecute(_placeholder) ?? false))
				return;
			AddCommand.Execute(_placeholder);
			// If the command adds this same object to the source, that Add notification is skipped
			// because the object is already in the mirror.
			CreateNewPlaceholder();
		}

		private bool HasPlaceholder => _placeholder != null;

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.DataContextChanged += AssociatedObject_DataContextChanged;
			// Assigned once here; from now on the grid's rows change only through _itemsSource.
			AssociatedObject.ItemsSource = _itemsSource;
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			AssociatedObject.CurrentCellChanged += AssociatedObject_CurrentCellChanged;
		}

		private void AssociatedObject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var placeholderItemsContext = e.NewValue as IPlaceholderItems;
			if (placeholderItemsContext != null)
			{
				placeholderItemsContext.ItemsWithPlaceholder.CollectionChanged += ItemsSourceCollectionChanged;
			}

			if (e.OldValue is IPlaceholderItems oldPlaceholderItems)
			{
				oldPlaceholderItems.ItemsWithPlaceholder.CollectionChanged -= ItemsSourceCollectionChanged;
			}

			// A data context that does not implement IPlaceholderItems leaves the mirror
			// unchanged.
			if (placeholderItemsContext == null)
				return;

			// The cast requires ItemsWithPlaceholder to also implement IList. Otherwise it throws
			// InvalidCastException.
			ResetItemsSource((IList)placeholderItemsContext.ItemsWithPlaceholder);
			CreateNewPlaceholder();
		}

		private void AssociatedObject_CurrentCellChanged(object sender, EventArgs e)
		{
			// Example: the current cell is on the last row, so the flag is true. The user then
			// clicks row 2, the flag becomes false, and this change from true to false commits the
			// placeholder.
			var placeholderHadFocus = _placeholderHasFocus;
			_placeholderHasFocus = IsPlaceholderSelected();
			if (placeholderHadFocus && !_placeholderHasFocus)
			{
				AddPlaceholder();
			}
			
			// Runs on every cell change. It focuses the editor in the new cell, choosing a TextBox
			// first, then a ComboBox, then a Button.
			FocusInlineEditControl();
		}

		private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && IsPlaceholderSelected())
			{
				AddPlaceholder();
				e.Handled = true;
			}
		}

		private void CreateNewPlaceholder()
		{
			if (PlaceholderFactory == null)
				return;
			_placeholder = PlaceholderFactory();
			_itemsSource.Add(_placeholder);
		}

		private void FocusInlineEditControl()
		{
			var cellInfo = AssociatedObject.CurrentCell;
			var cell = cellInfo.Column?.GetCellContent(cellInfo.Item);
			if (cell == null)
				return;
			var control = (Control)VisualTreeService.FindVisualChild<TextBox>(cell) ??
				VisualTreeService.FindVisualChild<ComboBox>(cell) ?? 
				VisualTreeService.FindVisualChild<Button>(cell);
			control?.Focus();
		}

		private bool IsPlaceholderSelected()
		{
			// The current item is compared by reference with the last grid item, which by
			// construction is the placeholder.
			return AssociatedObject.Items.Count > 0 &&
				AssociatedObject.Items[AssociatedObject.Items.Count - 1] == AssociatedObject.CurrentItem;
		}

		private void ItemsSourceChanged(IList newValue, IList oldValue)
		{
			if(oldValue is INotifyCollectionChanged oldNotify)
				oldNotify.CollectionChanged -= ItemsSourceCollectionChanged;

			if(newValue is INotifyCollectionChanged newNotify)
				newNotify.CollectionChanged += ItemsSourceCollectionChanged;
			ResetItemsSource(newValue);

			CreateNewPlaceholder();
		}

		private void ItemsSourceCollectionChanged(object _, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
				{
					// Single throws InvalidOperationException unless the notification carries
					// exactly one item.
					var newItem = e.NewItems.Cast<object>().Single();
					if(newItem == _placeholder)
						break;
					// Source indices are ignored: new items go just before the trailing
					// placeholder. For example, with mirror [a, b, P], adding c gives [a, b, c,
					// P].
					if(_itemsSource.Count > 0 && _itemsSource.Last() == _placeholder)
						_itemsSource.Insert(_itemsSource.Count - 1, newItem);
					else
						_itemsSource.Add(newItem);
					break;
				}
				case NotifyCollectionChangedAction.Remove:
					_itemsSource.Remove(e.OldItems.Cast<object>().Single());
					break;
				case NotifyCollectionChangedAction.Replace:
					// Replace notifications are not supported and throw.
					throw new NotSupportedException();
				case NotifyCollectionChangedAction.Move:
					// Source indices are applied to the mirror directly. They match while the
					// mirror holds the source items in order, with the placeholder last.
					_itemsSource.Move(e.OldStartingIndex, e.NewStartingIndex);
					break;
				case NotifyCollectionChangedAction.Reset:
					_itemsSource.Clear();
					// The existing placeholder object is reused if there is one; otherwise the
					// factory is asked for a new one.
					if (_placeholder != null)
						_itemsSource.Add(_placeholder);
					else
						CreateNewPlaceholder();
					break;
				default:
					throw new NotSupportedException();
			}
		}

		private void ResetItemsSource(IList newValue)
		{
			_itemsSource.Clear();
			// A null list is treated as empty.
			foreach (var item in newValue ?? Array.Empty<object>())
			{
				_itemsSource.Add(item);
			}
		}
	}
}
