/*
 * Code-behind for a list of repository entries that handles right-click menus, keyboard shortcuts
 * and drag-and-drop reordering, and passes every change to commands on the view model. The view
 * model is cached when the control loads. A left-button press records a start point and a pending
 * item, which a later mouse move turns into a drag once it passes the system threshold. A drop, or
 * Ctrl+Up/Down, sends an index pair to the same swap command. CanMoveEntry blocks every reorder
 * path while an entry is being edited.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.View
{
	[ExcludeFromCodeCoverage]
	public partial class PrivateAppStoreTableView : UserControl
	{
		/// <summary>
		/// Set only in UserControl_Loaded, so the handlers that use it depend on the control having
		/// loaded first.
		/// </summary>
		private PrivateAppStoreTableViewModel _viewModel;
		private Point _startPoint;
		/// <summary>
		/// A non-null value means a left press happened on a movable entry and a drag may start; it
		/// is cleared when the drag runs or the button is released.
		/// </summary>
		private object _draggedItem;

		public PrivateAppStoreTableView()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			_viewModel = this.DataContext as PrivateAppStoreTableViewModel;
		}

		private void PluginActionButton_Click(object sender, RoutedEventArgs e)
		{
			var clickedButton = sender as Button;
			var repositoryBorder = clickedButton.FindParent<Border>();
			// Reuses the right-click handler so the button opens the same context menu, placed on
			// the enclosing border; that handler never reads its event args, so null is passed.
			Border_MouseRightButtonUp(repositoryBorder, null);
			e.Handled = true;
		}

		private void Border_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			var border = sender as Border;
			if (border != null)
			{
				var contextMenu = border.Resources["MoreOptionsContextMenu"] as ContextMenu;
				if (contextMenu != null)
				{
					contextMenu.PlacementTarget = border;
					contextMenu.IsOpen = true;
				}
			}
		}

		private void Border_KeyDown(object sender, KeyEventArgs e)
		{
			var border = sender as Border;
			// WPF reports F10 as a system key, so it is read from SystemKey rather than Key.
			if (e.SystemKey == Key.F10)
			{
				Border_MouseRightButtonUp(border, null);
				e.Handled = true;
				return;
			}
			var repository = border.DataContext as RepositoryViewModel;

			// Return commits the edit with true and Escape discards it with false, but only while
			// editing; F2 starts editing only when not already editing.
			if (e.Key == Key.Return && repository.IsEditing)
			{
				repository.HandleChangesCommand.Execute(true);
				return;
			}
			else if (e.Key == Key.Escape && repository.IsEditing)
			{
				repository.HandleChangesCommand.Execute(false);
				return;
			}
			else if (e.Key == Key.F2 && !repository.IsEditing)
			{
				repository.IsEditing = true;
				return;
			}
			else if (e.Key == Key.Space)
			{
				repository.IsChecked = !repository.IsChecked;
				e.Handled = true;
				return;
			}
			else if (e.Key == Key.Delete)
			{
				_viewModel.RemoveRepositoryCommand.Execute(repository);
				e.Handled = true;
				return;
			}
			else if (!CanMoveEntry(sender))
			{
				return;
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && (e.Key == Key.Up || e.Key == Key.Down))
			{
				var currentIndex = _viewModel.Repositories.IndexOf(repository);
				if (currentIndex == -1)
				{
					return;
				}

				// With three entries, Ctrl+Up at index 0 or Ctrl+Down at index 2 plays the error
				// sound, while Ctrl+Down at index 1 swaps indices 1 and 2.
				if (e.Key == Key.Up && currentIndex > 0 && CanMoveEntry(sender))
				{
					_viewModel.SwitchRepositoriesAtIndexCommand.Execute((currentIndex, currentIndex - 1));
				}
				else if (e.Key == Key.Down && currentIndex < _viewModel.Repositories.Count - 1 && CanMoveEntry(sender))
				{
					_viewModel.SwitchRepositoriesAtIndexCommand.Execute((currentIndex, currentIndex + 1));
				}
				else
				{
					SystemSounds.Hand.Play();
				}
			}
		}

		private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!CanMoveEntry(sender))
			{
				return;
			}
			// Taken relative to the window (null), the same reference that MouseMove uses, so the
			// two positions can be subtracted.
			_startPoint = e.GetPosition(null);
			_draggedItem = ((FrameworkElement)sender).DataContext;
		}

		private void Border_MouseMove(object sender, MouseEventArgs e)
		{
			if (_draggedItem == null)
			{
				return;
			}

			// If the button was released before the drag threshold was passed, the pending item is
			// dropped so a later hover cannot start a drag.
			if (e.LeftButton != MouseButtonState.Pressed)
			{
				_draggedItem = null;
				return;
			}

			if (!CanMoveEntry(sender))
			{
				return;
			}

			var mousePos = e.GetPosition(null);
			var diff = _startPoint - mousePos;

			// A drag starts only after the pointer moves past the system minimum distance on
			// either axis, so a plain click never starts one.
			if (e.LeftButton == MouseButtonState.Pressed &&
				(Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
				 Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
			{
				var dragData = new DataObject("RepositoryFormat", _draggedItem);
				DragDrop.DoDragDrop((DependencyObject)sender, dragData, DragDropEffects.Move);
				// DoDragDrop returns only when the drag ends, and the pending item is cleared
				// afterwards.
				_draggedItem = null;
			}
		}

		private void Border_DragOver(object sender, DragEventArgs e)
		{
			if (!CanMoveEntry(sender))
			{
				return;
			}
			// Move is offered only for a repository payload and only when the event's source is
			// not this border itself.
			e.Effects = e.Data.GetDataPresent("RepositoryFormat") && sender != e.Source
				? DragDropEffects.Move
				: DragDropEffects.None;

			e.Handled = true;
		}

		private void Border_Drop(object sender, DragEventArgs e)
		{
			if (!CanMoveEntry(sender))
			{
				return;
			}

			if (!e.Data.GetDataPresent("RepositoryFormat"))
			{
				return;
			}

			var sourceItem = e.Data.GetData("RepositoryFormat");
			var targetItem = ((FrameworkElement)sender).DataContext;

			if (sourceItem == targetItem)
			{
				return; // ignore dropping on itself
			}

			var collection = _viewModel.Repositories;
			var sourceIndex = collection.IndexOf((RepositoryViewModel)sourceItem);
			var targetIndex = collection.IndexOf((RepositoryViewModel)targetItem);

			if (sourceIndex >= 0 && targetIndex >= 0)
			{
				// Sends the (source, target) pair to the same command that Ctrl+Up/Down uses; an
				// item missing from the collection gives -1 and is skipped.
				_viewModel.SwitchRepositoriesAtIndexCommand.Execute((sourceIndex, targetIndex));
			}
		}

		// Smooth editing UX
		private void TextBox_Loaded(object sender, RoutedEventArgs e)
		{
			FocusOnEdit(sender);
		}

		private void TextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			FocusOnEdit(sender);
		}

		/// <summary>
		/// Runs on load and on every visibility change, so a text box that appears for editing gets
		/// focus with its text selected; the IsFocused check stops it from selecting the text again
		/// while the user is typing.
		/// </summary>
		private void FocusOnEdit(object sender)
		{
			if (!(sender is TextBox tb))
				return;

			if (tb.IsVisible && !tb.IsFocused)
			{
				tb.Focus();
				tb.SelectAll();
			}
		}

		/// <summary>
		/// Expects a Border whose DataContext is a RepositoryViewModel.
		/// </summary>
		private bool CanMoveEntry(object sender)
		{
			var border = sender as Border;
			var repository = border.DataContext as RepositoryViewModel;
			return !repository.IsEditing;
		}
	}
}
