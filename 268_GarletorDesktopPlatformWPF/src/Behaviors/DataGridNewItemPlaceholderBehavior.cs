/*
 * Shows a bound list in a DataGrid with one extra placeholder row at the top, which the user fills
 * in and then commits as a new item. The behavior replaces the grid's ItemsSource with its own
 * observable collection. It copies Add, Remove, Move and Reset notifications from the bound
 * ItemsSource into that collection and keeps the placeholder at index 0. Leaving the placeholder
 * row, or pressing Return on it, passes the placeholder to AddCommand. If the command accepts it,
 * PlaceholderFactory supplies a fresh placeholder.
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

namespace Garletor.Desktop.Platform.WPF.Behaviors
{
	public class DataGridNewItemPlaceholderBehavior : Behavior<DataGrid>
	{
		/// <summary>
		/// What the grid actually displays: the bound items in their bound order, with the current
		/// placeholder inserted at index 0.
		/// </summary>
		private readonly ObservableCollection<object> _itemsSource = new ObservableCollection<object>();

		public static readonly DependencyProperty AddCommandProperty = 
			DependencyProperty.Register(nameof(AddCommand), typeof(ICommand), typeof(DataGridNewItemPlaceholderBehavior), new PropertyMetadata(null));

		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register(nameof(ItemsSource), typeof(IList), typeof(DataGridNewItemPlaceholderBehavior),
				new PropertyMetadata((d, e) => (( DataGridNewItemPlaceholderBehavior) d).ItemsSourceChanged((IList) e.NewValue, (IList) e.OldValue)));

		public static readonly DependencyProperty PlaceholderFactoryProperty =
			DependencyProperty.Register(nameof(PlaceholderFactory), typeof(Func<object>), typeof(DataGridNewItemPlaceholderBehavior), 
				new PropertyMetadata((d, _) => (( DataGridNewItemPlaceholderBehavior) d).CreateNewPlaceholder()));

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

		/// <summary>
		/// Most recent object returned by PlaceholderFactory; it stays null until a factory is set.
		/// </summary>
		private object _placeholder;

		public void AddPlaceholder()
		{
			// With no command, or when CanExecute is false, nothing happens and the same
			// placeholder stays in the grid for further editing.
			if (AddCommand?.CanExecute(_placeholder) ?? false)
			{
				// Execute runs before a new placeholder is made, so an Add notification it raises
				// still compares equal to _placeholder and is not inserted a second time.
				AddCommand.Execute(_placeholder);
				CreateNewPlaceholder();
			}
		}

		private bool HasPlaceholder => _placeholder != null;

		protected override void OnAttached()
		{
			base.OnAttached();
			
			// The grid's own ItemsSource is overwritten here, so the items must be bound through
			// this behavior's ItemsSource instead.
			AssociatedObject.ItemsSource = _itemsSource;
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			AssociatedObject.CurrentCellChanged += AssociatedObject_CurrentCellChanged;
		}

		/// <summary>
		/// Records whether the previous current cell was on the placeholder row, so that moving off
		/// that row can be detected.
		/// </summary>
		private bool _placeholderHasFocus;
		private void AssociatedObject_CurrentCellChanged(object sender, EventArgs e)
		{
			var oldPlacholderHasFocus = _placeholderHasFocus;
			_placeholderHasFocus = IsPlaceholderSelected();

			// For example, the user edits the placeholder row and then clicks another row: the old
			// value is true and the new one false, so the placeholder is committed.
			if (oldPlacholderHasFocus && !_placeholderHasFocus)
			{
				AddPlaceholder();
			}

			FocusInlineEditControl();
		}

		private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Marking the key handled stops the grid's default Return handling for that keystroke.
			if (e.Key == Key.Return && IsPlaceholderSelected())
			{
				AddPlaceholder();
				e.Handled = true;
			}
		}

		private void CreateNewPlaceholder()
		{
			if (PlaceholderFactory != null)
			{
				_placeholder = PlaceholderFactory();
				_itemsSource.Insert(0, _placeholder);
			}
		}

		private void FocusInlineEditControl()
		{
			var currentCell = AssociatedObject.CurrentCell;
			var contentCell = currentCell.Column?.GetCellContent(currentCell.Item);
			if (contentCell != null)
			{
				// Focus goes to the first TextBox found in the cell, otherwise a ComboBox,
				// otherwise a Button.
				var newFocus = (Control)VisualTreeService.FindVisualChild<TextBox>(contentCell) ?? 
				               (Control)VisualTreeService.FindVisualChild<ComboBox>(contentCell) ?? 
				               (Control)VisualTreeService.FindVisualChild<Button>(contentCell);
				newFocus?.Focus();
			}
		}

		private bool IsPlaceholderSelected()
		{
			// The placeholder is recognised by position (row 0), not by identity.
			return AssociatedObject.Items.Count > 0 && AssociatedObject.Items[0] == AssociatedObject.CurrentItem;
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

			// The new list is copied in whole, and then a placeholder is placed in front of it.
			ResetItemsSource(newValue);

			CreateNewPlaceholder();
		}

		private void ItemsSourceCollectionChanged(object _, NotifyCollectionChangedEventArgs args)
		{
			switch (args.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Single throws if a notification carries more than one item, so only
					// single-item changes are handled.
					var addedItem = args.NewItems.Cast<object>().Single();
					if (addedItem != _placeholder)
					{
						// Example: the bound list is [A,B] and the grid shows [P,A,B]; adding C at
						// bound index 1 inserts it at index 2, giving [P,A,C,B].
						var offset = HasPlaceholder && _itemsSource.Count > 0 && _itemsSource[0] == _placeholder ? 1 : 0;
						_itemsSource.Insert(args.NewStartingIndex + offset, addedItem);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					var removedItem = args.OldItems.Cast<object>().Single();
					// Removes by value, so the grid's index does not have to be computed.
					_itemsSource.Remove(removedItem);
					break;
				case NotifyCollectionChangedAction.Replace:
					throw new NotSupportedException();
				case NotifyCollectionChangedAction.Move:
					// Items in new ItemsSource get moved, but not the placeholder, so add one to each index to move in the correct place relative to the placeholder.
					_itemsSource.Move(args.OldStartingIndex + 1, args.NewStartingIndex + 1);
					break;
				case NotifyCollectionChangedAction.Reset:
					// Rebuilds from the bound list and then puts back the existing placeholder, so
					// a partly edited row survives the reset.
					ResetItemsSource(ItemsSource);
					if (HasPlaceholder)
					{
						_itemsSource.Insert(0, _placeholder);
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
			// A null list is treated as empty.
			foreach (var newItem in newValue ?? Array.Empty<object>())
			{
				_itemsSource.Add(newItem);
			}
		}
	}
}
