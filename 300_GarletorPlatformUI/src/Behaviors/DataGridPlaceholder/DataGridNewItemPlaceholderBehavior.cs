/*
 * Binds the DataGrid to a private mirror collection holding the bound source items plus one extra
 * placeholder object from PlaceholderFactory, placed first or last depending on
 * AddPlaceholderOnTop. The source arrives through the ItemsSource property or a DataContext
 * implementing IPlaceholderItems. Each route rebuilds the mirror and adds a fresh placeholder.
 * Later change notifications are replayed into the mirror, with indexes shifted past the
 * placeholder. Pressing Return on the placeholder row passes it to AddCommand, and every
 * current-cell change focuses the cell's editable control.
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
using Garletor.Platform.UI.Helpers;

namespace Garletor.Platform.UI.Behaviors.DataGridPlaceholder
{
	public class DataGridNewItemPlaceholderBehavior : Behavior<DataGrid>
	{
		/// <summary>
		/// Mirror list that OnAttached assigns as the grid's ItemsSource, so the grid shows these
		/// items rather than the bound list itself.
		/// </summary>
		private readonly ObservableCollection<object> _itemsSource  = new ObservableCollection<object>();
		/// <summary>
		/// Current placeholder object; stays null until a factory is set.
		/// </summary>
		private object                                _placeholder;

		public static readonly DependencyProperty AddCommandProperty = DependencyProperty.Register("AddCommand", typeof(ICommand), typeof(DataGridNewItemPlaceholderBehavior), new PropertyMetadata(null));

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IList), typeof(DataGridNewItemPlaceholderBehavior), new PropertyMetadata((d, e) => ((DataGridNewItemPlaceholderBehavior)d).ItemsSourceChanged((IList)e.NewValue, (IList)e.OldValue)));

		/// <summary>
		/// Assigning the factory immediately creates a placeholder and inserts it into the mirror.
		/// </summary>
		public static readonly DependencyProperty PlaceholderFactoryProperty = DependencyProperty.Register("PlaceholderFactory", typeof(Func<object>), typeof(DataGridNewItemPlaceholderBehavior), new PropertyMetadata((d, _) => ((DataGridNewItemPlaceholderBehavior)d).CreateNewPlaceholder()));
		public static readonly DependencyProperty AddPlaceholderOnTopProperty = DependencyProperty.Register("AddPlaceholderOnTop", typeof(bool), typeof(DataGridNewItemPlaceholderBehavior), new PropertyMetadata(true));
		public bool AddPlaceholderOnTop
		{
			get => (bool)GetValue(AddPlaceholderOnTopProperty);
			set => SetValue(AddPlaceholderOnTopProperty, value);
		}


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

		public void AddPlaceholder()
		{
			// If the command adds this same object to the source, the Add notification skips it
			// because it still equals _placeholder. The row stays in place as a regular item, and
			// CreateNewPlaceholder then adds a fresh one.
			if (AddCommand?.CanExecute(_placeholder) == true)
			{
				AddCommand.Execute(_placeholder);
				CreateNewPlaceholder();
			}
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			AssociatedObject.ItemsSource = _itemsSource;
			AssociatedObject.DataContextChanged += AssociatedObject_DataContextChanged;
			AssociatedObject.PreviewKeyDown     += AssociatedObject_PreviewKeyDown;
			AssociatedObject.CurrentCellChanged += AssociatedObject_CurrentCellChanged;
		}

		private void AssociatedObject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue is IPlaceholderItems newTargetFiles)
				newTargetFiles.ItemsWithPlaceholder.CollectionChanged += ItemsSourceCollectionChanged;

			if (e.OldValue is IPlaceholderItems oldTargetFiles)
				oldTargetFiles.ItemsWithPlaceholder.CollectionChanged -= ItemsSourceCollectionChanged;

			// Only an IPlaceholderItems context rebuilds the mirror; other contexts leave it
			// unchanged.
			if (e.NewValue is not IPlaceholderItems files)
				return;

			// ItemsWithPlaceholder is cast to IList, so it must implement IList as well as raise
			// change notifications.
			ResetItemsSource((IList)files.ItemsWithPlaceholder);
			CreateNewPlaceholder();
		}

		private void AssociatedObject_CurrentCellChanged(object sender, EventArgs e)
		{
			FocusInlineEditControl();
		}

		private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Other keys, and Return on any non-placeholder row, keep the grid's normal handling.
			if (e.Key != Key.Return || !IsPlaceholderSelected())
				return;

			AddPlaceholder();
			e.Handled = true; // we want to continue editing in the new file, not in the placeholder
		}

		private void CreateNewPlaceholder()
		{
			// Without a factory no placeholder exists, and the mirror shows only the source items.
			if (PlaceholderFactory == null)
				return;

			_placeholder = PlaceholderFactory();
			if (AddPlaceholderOnTop)
				_itemsSource.Insert(0, _placeholder);
			else _itemsSource.Add(_placeholder);
		}

		private void FocusInlineEditControl()
		{
			var info    = AssociatedObject.CurrentCell;
			var content = info.Column?.GetCellContent(info.Item);
			// inline edit activates when clicking on the control provided through GetCellContent: the editable content is in the visual tree descendants:
			var control = (Control)content?.FindVisualChild<TextBox>() ?? content?.FindVisualChild<ComboBox>() ?? content?.FindVisualChild<Button>();
			control?.Focus(); // to activate inline edit
		}

		private bool IsPlaceholderSelected()
		{
			// With the placeholder on top it is Items[0], otherwise the last item; an empty grid
			// never counts as selected.
			if (AddPlaceholderOnTop)
				return AssociatedObject.Items.Count > 0 && AssociatedObject.Items[0] == AssociatedObject.CurrentItem;

			return AssociatedObject.Items.Count > 0 && AssociatedObject.Items[AssociatedObject.Items.Count - 1] == AssociatedObject.CurrentItem;
		}

		private void ItemsSourceChanged(IList newValue, IList oldValue)
		{
			if (oldValue is INotifyCollectionChanged oldItemsSource)
				oldItemsSource.CollectionChanged -= ItemsSourceCollectionChanged;

			if (newValue is INotifyCollectionChanged newItemsSource)
				newItemsSource.CollectionChanged += ItemsSourceCollectionChanged;

			ResetItemsSource(newValue);
			CreateNewPlaceholder();
		}

		private void ItemsSourceCollectionChanged(object _, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Single throws if one notification carries several items, so only single-item
					// adds are supported.
					var newItem = e.NewItems.Cast<object>().Single();
					if (newItem == _placeholder)
						break; // if an update is triggered when PlaceholderFactory is being set, behavior would insert the NULL placeholder

					if (AddPlaceholderOnTop)
						_itemsSource.Insert(e.NewStartingIndex + (_placeholder != null && _itemsSource.Count > 0 && _itemsSource[0] == _placeholder ? 1 : 0), newItem);
					else
					{
						// With the placeholder at the bottom, new items go just above it so it
						// stays last.
						if (_itemsSource.Count > 0 && _itemsSource.Last() == _placeholder)
							_itemsSource.Insert(_itemsSource.Count - 1, newItem);
						else _itemsSource.Add(newItem);
					}

					break;
				case NotifyCollectionChangedAction.Remove:
					_itemsSource.Remove(e.OldItems.Cast<object>().Single());
					break;
				case NotifyCollectionChangedAction.Replace:
					// Replacing an item in the source throws instead of updating the mirror.
					throw new NotSupportedException();
				case NotifyCollectionChangedAction.Move:
					// With the placeholder on top, both indexes shift by one: a source move from 0
					// to 2 becomes a mirror move from 1 to 3.
					_itemsSource.Move(e.OldStartingIndex + (AddPlaceholderOnTop ? 1 : 0), e.NewStartingIndex + (AddPlaceholderOnTop ? 1 : 0));
					break;
				case NotifyCollectionChangedAction.Reset:
					// A reset empties the mirror but keeps the existing placeholder, creating one
					// only if none exists yet.
					_itemsSource.Clear();
					if (_placeholder != null)
						_itemsSource.Add(_placeholder);
					else CreateNewPlaceholder();
					break;
				default:
					throw new NotSupportedException();
			}
		}

		private void ResetItemsSource(IList newValue)
		{
			// Clearing also removes the placeholder, so callers follow this with
			// CreateNewPlaceholder.
			_itemsSource.Clear();
			if (newValue == null)
				return;
			foreach (var item in newValue)
			{
				_itemsSource.Add(item);
			}
		}
	}
}
