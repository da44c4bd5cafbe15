/*
 * Keeps a child DataGrid's column widths equal to those of another DataGrid. Setting the attached
 * ParentDataGrid property on the child subscribes to ActualWidth changes on the parent's columns.
 * It then copies every width across once straight away, and again whenever one of those widths
 * changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Garletor.Platform.UI.Behaviors
{
	public static class DataGridColumnWidthSyncBehavior
	{
		public static readonly DependencyProperty ParentDataGridProperty =
			DependencyProperty.RegisterAttached("ParentDataGrid", typeof(DataGrid), typeof(DataGridColumnWidthSyncBehavior),
			new PropertyMetadata(null, OnParentDataGridChanged));

		public static DataGrid GetParentDataGrid(DependencyObject obj)
		{
			return (DataGrid)obj.GetValue(ParentDataGridProperty);
		}

		public static void SetParentDataGrid(DependencyObject obj, DataGrid value)
		{
			obj.SetValue(ParentDataGridProperty, value);
		}

		private static void OnParentDataGridChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is DataGrid childGrid)
			{
				if (e.NewValue is DataGrid parentGrid)
				{
					// Only the columns in the parent at the moment the property is set get a
					// handler; columns added later are not watched.
					foreach (var column in parentGrid.Columns)
					{
						var widthDescriptor = DependencyPropertyDescriptor.FromProperty(DataGridColumn.ActualWidthProperty, typeof(DataGridColumn));
						if (widthDescriptor != null)
						{
							widthDescriptor.AddValueChanged(column, (sender, args) => SyncColumnWidths(parentGrid, childGrid));
						}
					}
					SyncColumnWidths(parentGrid, childGrid);
				}
			}
		}

		/// <summary>
		/// Widths are copied by index, and only when both grids have the same column count;
		/// otherwise the child is left alone. The copies are fixed pixel widths, so parent actual
		/// widths of 120 and 80 give child widths of 120 and 80.
		/// </summary>
		private static void SyncColumnWidths(DataGrid parentGrid, DataGrid childGrid)
		{
			if (parentGrid.Columns.Count == childGrid.Columns.Count)
			{
				for (int i = 0; i < parentGrid.Columns.Count; i++)
				{
					childGrid.Columns[i].Width = new DataGridLength(parentGrid.Columns[i].ActualWidth);
				}
			}
		}
	}
}
