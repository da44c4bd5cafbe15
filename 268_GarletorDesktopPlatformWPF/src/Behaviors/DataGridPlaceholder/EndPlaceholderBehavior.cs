/*
 * Shows a DataGrid's items followed by one placeholder row at the end, which the user fills in and
 * then commits as a new item. The behavior sets the grid's ItemsSource to its own observable
 * collection. That collection is filled from the bound ItemsSource, or from the
 * ItemsWithPlaceholder collection of a data context that implements IPlaceholderItems. Single-item
 * Add, Remove and Move notifications from either source are copied into it, and added items go
 * just before a trailing placeholder. Leaving the last row, or pressing Return on it, passes the
 * placeholder to AddCommand. On success, PlaceholderFactory supplies a new placeholder, which is
 * appended.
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
using Garletor.Desktop.Platform.WPF.Helpers;

namespace Garletor.Desktop.Platform.WPF.Behaviors.DataGridPlaceholder
{
	public class EndPlaceholderBehavior : Behavior<DataGrid>
	{
		/// <summary>
		/// The collection the grid actually displays; the current placeholder is normally its last
		/// element.
		/// </summary>
		private readonly ObservableCollection<object> _itemsSource = new ObservableCollection<object>();

		public static readonly DependencyProperty AddCommandProperty = DependencyProperty.Register(nameof(AddCommand),
			typeof(ICommand), typeof(EndPlaceholderBehavior), new PropertyMetadata(null));

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource), typeof(IList),
			typeof(EndPlaceholderBehavior),
			new PropertyMetadata((d, e) => ((EndPlaceholderBehavior) d).ItemsSourceChanged((IList) e.NewValue, (IList) e.OldValue)));

		public static readonly DependencyProperty PlaceholderFactoryProperty =
			DependencyProperty.Register(nameof(PlaceholderFactory), typeof(Func<object>), typeof(EndPlaceholderBehavior),
				new PropertyMetadata((d, _) => ((EndPlaceholderBehavior) d).CreateNewPlaceholder()));

		public ICommand AddCommand
		{
			get => (ICommand) GetValue(AddCommandProperty);
			set => SetValue(AddCommandProperty, value);
		}

		public IList ItemsSource
		{
			get => (IList) GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		public Func<object> PlaceholderFactory
		{
			get { return (Func<object>)GetValue(PlaceholderFactoryProperty); }
			set { SetValue(PlaceholderFactoryProperty, value); }
		}

		private object _placeholder;

		public void AddPlaceholder()
		{
			// Nothing happens when there is no command or CanExecute returns false, and the
			// placeholder remains in place.
			if (AddCommand?.CanExecute(_placeholder) ?? false)
			{
				// Running Execute first means an Add notification for this placeholder is still
				// recognised and skipped, before a new one is appended.
				AddCommand.Execute(_placeholder);
				CreateNewPlaceholder();
			}
		}

		private bool HasPlaceholder => _placeholder != null;

		protected override void OnAttached()
		{
			base.OnAttached();

			// This is subscribed before the grid's ItemsSource is replaced, so data contexts set
			// after attaching are picked up.
			AssociatedObject.DataContextChanged += AssociatedObject_DataContextChanged;
			AssociatedObject.ItemsSource = _itemsSource;
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			AssociatedObject.CurrentCellChanged += AssociatedObject_CurrentCellChanged;
		}

		private void AssociatedObject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// A data context implementing IPlaceholderItems acts as a second item source, next to
			// any ItemsSource binding.
			var placeholderItems = e.NewValue as IPlaceholderItems;
			if (placeholderItems != null)
			{
				placeholderItems.ItemsWithPlaceholder.CollectionChanged += ItemsSourceCollectionChanged;
			}
			
			if (e.OldValue is IPlaceholderItems oldPlaceholderItems)
			{
				oldPlaceholderItems.ItemsWithPlaceholder.CollectionChanged -= ItemsSourceCollectionChanged;
			}

			// Any other data context only unsubscribes the old one and leaves the displayed items
			// unchanged.
			if (placeholderItems is null) return;
			
			// The cast assumes ItemsWithPlaceholder also implements IList; it is copied in and
			// then a placeholder is appended.
			ResetItemsSource((IList)placeholderItems.ItemsWithPlaceholder);

			CreateNewPlaceholder();
		}

		private bool _placeholderHasFocus;
		private void AssociatedObject_CurrentCellChanged(object sender, EventArgs e)
		{
			var oldPlaceholderHasFocus = _placeholderHasFocus;
			_placeholderHasFocus = IsPlaceholderSelected();

			// Moving the current cell from the last row to any other row commits the placeholder.
			if (oldPlaceholderHasFocus && !_placeholderHasFocus)
			{
				AddPlaceholder();
			}

			FocusInlineEditControl();
		}

		private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && IsPlaceholderSelected())
			{
				AddPlaceholder();
				// Handled keeps the grid from also processing this Return press.
				e.Handled = true;
			}
		}

		private void CreateNewPlaceholder()
		{
			if (PlaceholderFactory != null)
			{
				_placeholder = PlaceholderFactory();
				// Appended, so the placeholder sits after every item copied so far.
				_itemsSource.Add(_placeholder);
			}
		}

		private void FocusInlineEditControl()
		{
			var currentCell = AssociatedObject.CurrentCell;
			var contentCell = currentCell.Column?.GetCellContent(currentCell.Item);
			if (contentCell != null)
			{
				// Prefers a TextBox in the cell, then a ComboBox, then a Button.
				var newFocus = (Control)VisualTreeService.FindVisualChild<TextBox>(contentCell) ??
							   (Control)VisualTreeService.FindVisualChild<ComboBox>(contentCell) ??
							   (Control)VisualTreeService.FindVisualChild<Button>(contentCell);
				newFocus?.Focus();
			}
		}

		private bool IsPlaceholderSelected()
		{
			// The placeholder is identified as whatever occupies the last row.
			return AssociatedObject.Items.Count > 0 && AssociatedObject.Items[AssociatedObject.Items.Count - 1] == AssociatedObject.CurrentItem;
		}

		private void ItemsSourceChanged(IList newValue, IList oldValue)
		{
			if (oldValue is INotifyCollectionChanged oldCollectionChanged)
			{
				oldCollectionChanged.CollectionChanged -= ItemsSourceCollectionChanged;
			}

			if (newValue is INotifyCollectionChanged newCollectionChanged)
			{
				newCollectionChanged.CollectionChanged += ItemsSourceCollectionChanged;
			}

			ResetItemsSource(newValue);

			CreateNewPlaceholder();
		}

		private void ItemsSourceCollectionChanged(object _, NotifyCollectionChangedEventArgs args)
		{
			switch (args.Action)
			{
				case NotifyCollectionChangedAction.Add:
					var addedItem = args.NewItems.Cast<object>().Single();
					if (addedItem != _placeholder)
					{
						// Example: the grid shows [A,B,P]; adding C inserts it at index 2, giving
						// [A,B,C,P]. Without a trailing placeholder, C is simply appended.
						if (_itemsSource.Count > 0 && _itemsSource.Last() == _placeholder)
						{
							_itemsSource.Insert(_itemsSource.Count - 1, addedItem);
						}
						else
						{
							_itemsSource.Add(addedItem);
						}
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					var removedItem = args.OldItems.Cast<object>().Single();
					_itemsSource.Remove(removedItem);
					break;
				case NotifyCollectionChangedAction.Replace:
					throw new NotSupportedException();
				case NotifyCollectionChangedAction.Move:
					// Source indices are used unchanged because the placeholder comes after all
					// items and does not shift them.
					_itemsSource.Move(args.OldStartingIndex, args.NewStartingIndex);
					break;
				case NotifyCollectionChangedAction.Reset:
					_itemsSource.Clear();
					// An existing placeholder is reused, so text already typed into it is kept.
					if (_placeholder != null)
					{
						_itemsSource.Add(_placeholder);
					}
					else
					{
						CreateNewPlaceholder();
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		private void ResetItemsSource(IList newValue)
		{
			_itemsSource.Clear();
			// A null source yields an empty list.
			foreach (var newItem in newValue ?? Array.Empty<object>())
			{
				_itemsSource.Add(newItem);
			}
		}
	}
}
