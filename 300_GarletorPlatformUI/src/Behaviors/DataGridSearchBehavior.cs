/*
 * Adds type-ahead search to a DataGrid. Letter and digit keys pressed within half a second of each
 * other build up a prefix. The first item whose first-column value starts with that prefix is then
 * scrolled into view and selected.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Xaml.Behaviors;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.Platform.UI.Behaviors
{
	[ExcludeFromCodeCoverage]
	public class DataGridSearchBehavior : Behavior<DataGrid>
	{
		private string _searchText = string.Empty;
		private DateTime _lastKeyPressTime;

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewKeyDown += OnPreviewKeyDown;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.PreviewKeyDown -= OnPreviewKeyDown;
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			var items = AssociatedObject.ItemsSource?.Cast<object>();
			if (items == null) return;

			var firstColumnBinding = AssociatedObject.Columns.FirstOrDefault()?.SortMemberPath;
			if (firstColumnBinding == null) return;

			// The gap is measured before the key is classified, so ignored keys also refresh the
			// timestamp. The first key after attaching always starts a new prefix, because the
			// timestamp begins at DateTime.MinValue.
			var now = DateTime.Now;
			if ((now - _lastKeyPressTime).TotalMilliseconds > 500)
			{
				_searchText = string.Empty;
			}
			_lastKeyPressTime = now;

			if (e.Key >= Key.A && e.Key <= Key.Z)
			{
				_searchText += e.Key.ToString();
			}
			else if (e.Key >= Key.D0 && e.Key <= Key.D9)
			{
				// Digit key names run from "D0" to "D9", so dropping the first character leaves
				// the digit; keypad digits fall through to the ignored branch.
				_searchText += e.Key.ToString().Substring(1);
			}
			else if (e.Key == Key.Back && _searchText.Length > 0)
			{
				_searchText = _searchText.Substring(0, _searchText.Length - 1);
			}
			else
			{
				return;
			}

			var item = items.FirstOrDefault(i =>
			{
				// The first column's SortMemberPath is used as a property name on each item's
				// runtime type, and the match is a case-insensitive prefix. For example, A then B
				// within 500 ms builds "AB", which matches "Abacus". The key event is never marked
				// handled, so the grid still receives the key.
				var propertyValue = i.GetType().GetProperty(firstColumnBinding)?.GetValue(i)?.ToString();
				return !string.IsNullOrEmpty(propertyValue) &&
					propertyValue.StartsWith(_searchText, StringComparison.OrdinalIgnoreCase);
			});

			if (item != null)
			{
				AssociatedObject.ScrollIntoView(item);
				AssociatedObject.SelectedItem = item;
				AssociatedObject.CurrentCell = AssociatedObject.SelectedCells[0];
			}
		}
	}
}
