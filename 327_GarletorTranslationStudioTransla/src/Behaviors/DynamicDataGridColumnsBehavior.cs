/*
 * Aligns a DataGrid's columns with an array of header objects when the behavior is attached.
 * Headers without a matching column get a new template column. Columns whose header is absent from
 * the array are removed. DynamicColumns is registered without a change callback, so only the value
 * present at attach time is applied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Behaviors
{
	public class DynamicDataGridColumnsBehavior : Behavior<DataGrid>
	{
		public static readonly DependencyProperty DynamicColumnsProperty = DependencyProperty.Register(
			"DynamicColumns", 
			typeof(object[]),
			typeof(DynamicDataGridColumnsBehavior),
			new PropertyMetadata(null));

		public object[] DynamicColumns
		{
			get => GetValue(DynamicColumnsProperty) as object[];
			set => SetValue(DynamicColumnsProperty, value);
		}

		/// <summary>
		/// Display index given to the first added column; each later one gets the next number. For
		/// example, 2 with three new headers gives indices 2, 3 and 4.
		/// </summary>
		public int StartDisplayIndex { get; set; }

		public DataTemplate HeaderTemplate { get; set; }

		public DataTemplate CellTemplate { get; set; }

        public int ColumnWidth { get; set; }

		protected override void OnAttached()
		{
			base.OnAttached();

			AddDynamicColumns(DynamicColumns);
		}

		private void AddDynamicColumns(object[] columns)
		{
			// A null or empty array returns before any removal, so the existing columns stay
			// untouched.
			if (columns is null || columns.Length == 0 || AssociatedObject?.Columns is null)
			{
				return;
			}

			// Headers are matched with Equals against each column's Header. Both lists are built
			// before any change, so columns added below are never in the removal list. Any
			// existing column, including one declared in XAML, is removed if its header is not in
			// the array.
			var newColumnHeaders = columns.Where(c => !AssociatedObject.Columns.Any(ac => c.Equals(ac.Header))).ToList();
			var removeColumns = AssociatedObject.Columns.Where(ac => !columns.Any(c => c.Equals(ac.Header))).ToList();

			var displayIndex = StartDisplayIndex;
			foreach (var columnHeader in newColumnHeaders)
			{
                var newColumn = new DataGridTemplateColumn
				{
					Header = columnHeader,
					HeaderTemplate = HeaderTemplate,
					DisplayIndex = displayIndex++,
					CellTemplate = CellTemplate,
                    Width = ColumnWidth
                };

                AssociatedObject.Columns.Add(newColumn);
			}

			foreach (var column in removeColumns)
			{
				AssociatedObject.Columns.Remove(column);
			}
		}
	}
}
