/*
 * Adds template columns to a DataGrid for each entry in DynamicColumns, and removes any column
 * whose header is not in that array. This includes columns declared in XAML. The array is read
 * only once, when the behavior attaches, because the property has no change callback.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using EventManager = System.Windows.EventManager;

namespace Garletor.Desktop.Platform.WPF.Behaviors
{
	/// <summary>
	/// https://stackoverflow.com/questions/2597153/wpf-how-to-dynamically-add-columns-to-a-datagrid
	/// </summary>
	public class DynamicDataGridColumnsBehavior: Behavior<DataGrid>
	{
		public static readonly DependencyProperty DynamicColumnsProperty = DependencyProperty.Register("DynamicColumns", typeof(object[]), typeof(DynamicDataGridColumnsBehavior), new PropertyMetadata(null));

		public object[] DynamicColumns
		{
			get { return (object[])GetValue(DynamicColumnsProperty); }
			set { SetValue(DynamicColumnsProperty, value); }
		}

		public int StartDisplayIndex { get; set; }
		public DataTemplate HeaderTemplate { get; set; }
		public DataTemplate CellTemplate { get; set; }
		public int ColumnWidth { get; set; }
		
		protected override void OnAttached()
		{
			base.OnAttached();
			AddDynamicColumns(DynamicColumns);
		}

		/// <summary>
		/// Matching uses each entry's Equals against a column's Header. For example, with
		/// StartDisplayIndex 2, entries [A, B] and existing headers A and Name, a column for B is
		/// added at display index 2 and the Name column is removed. A null or empty array changes
		/// nothing.
		/// </summary>
		private void AddDynamicColumns(object[] columns)
		{
			if (columns == null || columns.Length == 0 || AssociatedObject?.Columns == null)
				return;

			var columnsToAdd = columns.Where(c => !AssociatedObject.Columns.Any(ac => c.Equals(ac.Header))).ToList();
			var columnsToRemove = AssociatedObject.Columns.Where(ac => !columns.Any(c => c.Equals(ac.Header))).ToList();

			// Display indexes for the new columns start at StartDisplayIndex and go up by one for
			// each column added, in array order.
			var displayIndex = StartDisplayIndex;
			foreach (var o in columnsToAdd)
			{
				var c = new DataGridTemplateColumn
				{
					Header = o,
					HeaderTemplate = HeaderTemplate,
					DisplayIndex = displayIndex++,
					CellTemplate = CellTemplate,
					Width = ColumnWidth
				};
				AssociatedObject.Columns.Add(c);
			}

			foreach (var column in columnsToRemove)
			{
				AssociatedObject.Columns.Remove(column);
			}
		}
	}
}
