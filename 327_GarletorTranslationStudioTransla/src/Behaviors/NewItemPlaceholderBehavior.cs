/*
 * Shows a bound IList in a DataGrid through a private ObservableCollection that holds an extra
 * placeholder item at index 0, created by PlaceholderFactory. Changes raised by the source list
 * are copied into the mirror with indexes shifted by one. The placeholder is handed to AddCommand
 * when Return is pressed on its row or when the current cell leaves that row. A fresh placeholder
 * is then created.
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

namespace Garletor.TranslationStudio.TranslationMemoryManager.Behaviors
{
	public class NewItemPlaceholderBehavior : Behavior<DataGrid>
	{
		/// <summary>
		/// The collection the grid actually displays: the placeholder at index 0, followed by the
		/// source items in source order.
		/// </summary>
		private readonly ObservableCollection<object> _itemsSource = new ObservableCollection<object>();

		public static readonly DependencyProperty AddCommandProperty = DependencyProperty.Register(
			"AddCommand", typeof(ICommand), typeof(NewItemPlaceholderBehavior), new PropertyMetadata(null));

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			"ItemsSource", typeof(IList), typeof(NewItemPlaceholderBehavior),
			new PropertyMetadata(
				(d, e) => ((NewItemPlaceholderBehavior)d).ItemsSourceChanged((IList)e.NewValue, (IList)e.OldValue)));

		/// <summary>
		/// Assigning a factory immediately creates a placeholder and inserts it at index 0.
		/// </summary>
		public static readonly DependencyProperty PlaceholderFactoryProperty = DependencyProperty.Register(
			"PlaceholderFactory", typeof(Func<object>), typeof(NewItemPlaceholderBehavior),
			new PropertyMetadata((d, _) => ((NewItemPlaceholderBehavior)d).CreateNewPlaceholder()));

		private object _placeholder;
		/// <summary>
		/// Whether the placeholder row was current at the previous cell change. This lets a
		/// departure from that row be detected.
		/// </summary>
		private bool _placeholderHasFocus;

		public ICommand AddCommand
		{
			get => (ICommand)GetValue(AddCommandProperty);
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

		/// <summary>
		/// Does nothing unless CanExecute returns true. If the command adds the placeholder to
		/// ItemsSource, the Add handler skips it, because it is still _placeholder and already
		/// shown. CreateNewPlaceholder then inserts the new one at index 0, pushing the committed
		/// item to index 1. That matches source index 0 when the command inserted it there.
		/// </summary>
		public void AddPlaceholder()
		{
			if (AddCommand?.CanExecute(_placeholder) == true)
			{
				AddCommand.Execute(_placeholder);

				CreateNewPlaceholder();
			}
		}

		private bool HasPlaceholder => _placeholder != null;

		protected override void OnAttached()
		{
			base.OnAttached();

			// The grid is bound to the mirror rather than to ItemsSource, so the placeholder row
			// can appear above the real items.
			AssociatedObject.ItemsSource = _itemsSource;
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			AssociatedObject.CurrentCellChanged += AssociatedObject_CurrentCellChanged;
		}

		private void AssociatedObject_CurrentCellChanged(object sender, EventArgs e)
		{
			var hadFocus = _placeholderHasFocus;
			_placeholderHasFocus = IsPlaceholderSelected();

			// Commits only on the transition from placeholder row to another row, not on every
			// cell change.
			if (hadFocus && !_placeholderHasFocus)
			{
				AddPlaceholder();
			}

			// After each cell change, focus moves into the current cell's editor. A TextBox is
			// preferred, then a ComboBox, then a Button.
			FocusInlineEditControl();
		}

		private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && IsPlaceholderSelected())
			{
				AddPlaceholder();
				// Marked handled so the DataGrid does not also act on the Return key.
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
			var cell = AssociatedObject.CurrentCell;
			// With no current cell the column is null, content stays null and nothing is focused.
			var content = cell.Column?.GetCellContent(cell.Item);

			if (content != null)
			{
				var inlineEditControl = (Control)VisualTreeService.FindVisualChild<TextBox>(content)
				                        ?? VisualTreeService.FindVisualChild<ComboBox>(content)
				                        ?? VisualTreeService.FindVisualChild<Button>(content);
				inlineEditControl?.Focus();
			}
		}

		private bool IsPlaceholderSelected()
		{
			// The placeholder is recognized by position: it is selected when the current item is
			// item 0.
			return AssociatedObject.Items.Count > 0 && AssociatedObject.Items[0] == AssociatedObject.CurrentItem;
		}

		private void ItemsSourceChanged(IList newValue, IList oldValue)
		{
			// Detaching from the old list stops its later changes from being copied into the
			// mirror.
			if (oldValue is INotifyCollectionChanged oldCollection)
			{
				oldCollection.CollectionChanged -= ItemsSourceCollectionChanged;
			}

			if (newValue is INotifyCollectionChanged newCollection)
			{
				newCollection.CollectionChanged += ItemsSourceCollectionChanged;
			}

			// The mirror is rebuilt from the new list, and then a new placeholder is added on top.
			// If no factory is set, no placeholder is added.
			ResetItemsSource(newValue);

			CreateNewPlaceholder();
		}

		private void ItemsSourceCollectionChanged(object _, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Single() throws if an Add event carries more than one item.
					var newItem = e.NewItems.Cast<object>().Single();
					if (newItem != _placeholder)
					{
						// the placeholder is at index 0, so shift the index by 1
						_itemsSource.Insert(e.NewStartingIndex + 1, newItem);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					// Removal is by value, not by index. As with Add, an event carrying several
					// items throws.
					_itemsSource.Remove(e.OldItems.Cast<object>().Single());
					break;
				// Replace is not mirrored and throws.
				case NotifyCollectionChangedAction.Replace:
					throw new NotSupportedException();
				case NotifyCollectionChangedAction.Move:
					// the placeholder is at index 0, so move the indexes by 1
					_itemsSource.Move(e.OldStartingIndex + 1, e.NewStartingIndex + 1);
					break;
				case NotifyCollectionChangedAction.Reset:
					ResetItemsSource(ItemsSource);
					// An existing placeholder is reinserted after the rebuild, so the same object
					// stays at index 0. A new one is created only when none exists.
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
			// A null list is treated as empty, which leaves the mirror cleared.
			foreach (var value in newValue ?? Array.Empty<object>())
			{
				_itemsSource.Add(value);
			}
		}
	}
}
