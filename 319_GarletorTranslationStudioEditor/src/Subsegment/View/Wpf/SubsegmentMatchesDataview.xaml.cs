/*
 * Shows subsegment matches in a list and forwards which one the user picked, through
 * OnSubsegmentMatchSelectionChanged. It runs the apply-fragment-match command on the selected
 * match. The key gestures for that command can be replaced at run time through SetInputGestures.
 * Copying from a rich text box puts plain whitespace on the clipboard instead of the display
 * glyphs, and the wheel scrolls the scroll viewer by the raw wheel delta.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.TranslationStudio.Editor.Subsegment.Utils;
using Garletor.TranslationStudio.Editor.Subsegment.ViewModel;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Wpf
{
	/// <summary>
	/// Interaction logic for SubsegmentMatchesDataview.xaml
	/// </summary>
	public partial class SubsegmentMatchesDataview : UserControl
	{ 
		/// <summary>
		/// Raised with only the first newly added item of a selection change.
		/// </summary>
		public event EventHandler<SubSegmentMatchViewModel> OnSubsegmentMatchSelectionChanged;
		public SubsegmentMatchesDataview()
		{
			InitializeComponent();
			MatchesListView.ItemsSource = null;
			// Makes the control focusable so the Keyboard.Focus call on Loaded can take effect and
			// key gestures reach the list.
			this.Focusable = true;
			this.Loaded += (s, e) => Keyboard.Focus(this);			
		}

		/// <summary>
		/// Drops the existing binding for the command before adding a new one, so repeated calls do
		/// not stack bindings. Gestures are stored on the shared RoutedUiCommands command before it
		/// is bound. InvalidateRequerySuggested then makes WPF re-ask CanExecute.
		/// </summary>
		public void SetInputGestures(InputGestureCollection inputGestureCollection)
		{
			RemoveRoutedUiCommand(MatchesListView.CommandBindings, "ApplyFragmentMatchAction");
			RoutedUiCommands.SetApplyFragmentMatchInputGestureCollection(inputGestureCollection);
            MatchesListView.CommandBindings.Add(new CommandBinding(RoutedUiCommands.ApplyFragmentMatchResultCommand, OnApplyFragmentMatchExecute, CanApplyFragmentMatchExecute));
			CommandManager.InvalidateRequerySuggested();
		}

        private static void RemoveRoutedUiCommand(CommandBindingCollection collection, string name)
		{
			for (var i = 0; i < collection.Count; i++)
			{
				var routedUiCommand = collection[i].Command as RoutedUICommand;
				if (routedUiCommand != null && routedUiCommand.Name == name)
				{
					collection.Remove(collection[i]);
				}
			}
		}
        private void MatchesListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// A change that only deselects adds no items and raises nothing.
			if (e.AddedItems.Count <= 0)
			    return;
		    var viewModel = (SubSegmentMatchViewModel)e.AddedItems[0];
		    OnSubsegmentMatchSelectionChanged?.Invoke(this, viewModel);
        }
        
		private void OnApplyFragmentMatchExecute(object sender, ExecutedRoutedEventArgs e)
		{
			// Applies only the first selected match and marks the event handled only when it did
			// so.
			if (MatchesListView.SelectedItems.Count == 0)
			    return;
		    var viewModel = MatchesListView.SelectedItems[0] as SubSegmentMatchViewModel;
		    if (viewModel == null)
		        return;

		    viewModel.ApplyFragmentMatchResult();

		    e.Handled = true;
		}

		/// <summary>
		/// The command is always enabled, whatever the selection; Execute checks for a selection
		/// itself.
		/// </summary>
		private void CanApplyFragmentMatchExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
			e.Handled = true;
		}

		private void Copy_CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var richTextBox = sender as RichTextBox;
			var text = richTextBox.Selection.Text;
			// Maps display glyphs back to characters: · to space, an arrow with its spaces to a
			// tab, and ° to a non-breaking space. For example, "a·b → c" becomes "a b\tc", and "→
			// x" becomes "\tx".
			text = text.Replace("·", " ");
			// At the start or end of the selection the space beside a tab's arrow may be cut off.
			text = Regex.Replace(text.Replace(" → ", "\t"), "^→ ?| ?→$", "\t");
			text = text.Replace("°", "\u00A0"); 
			System.Windows.Clipboard.SetText(text);
		}

		private void ScrollViewer_1_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			var scrollviewer = (ScrollViewer)sender;
			// Subtracts the wheel delta from the offset, so a forward notch with Delta 120 moves
			// an offset of 300 to 180. Handled stops the event from being scrolled again
			// elsewhere.
			scrollviewer.ScrollToVerticalOffset(scrollviewer.VerticalOffset - e.Delta);
			e.Handled = true;
		}
	}
}
