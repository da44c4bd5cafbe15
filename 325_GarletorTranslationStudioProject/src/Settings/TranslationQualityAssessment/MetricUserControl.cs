/*
 * A generic grid editor for a list of metrics, with add, edit and delete buttons. Assigning
 * Metrics binds the list to the grid. Add and edit open a MetricDialog that asks for a string
 * value and build a new T from it. Duplicates are rejected with an error, and the dialog then
 * reopens. After every change the grid is rebound or refreshed, the button states are recomputed
 * and PropertyChanged fires for "Metrics". Metrics must be assigned before the add or delete
 * buttons are used, because those handlers call methods on the list directly. Subclasses supply
 * MetricText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Metrics;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
    /// <summary>
    /// The new() constraint lets GetMetricFromUser create instances. Duplicate checks use T's
    /// Equals through List.Contains.
    /// </summary>
    internal abstract class MetricUserControl<T> : UserControl, INotifyPropertyChanged
        where T : class, IMetric, new()
    {
        #region User interface elements

        protected List<T> metrics;
        protected Button addButton;
        protected Button editButton;
        protected Button deleteButton;
        protected UltraGrid grid;

        #endregion

        #region Contructors

        /// <summary>
        /// Only creates the controls and wires their events. With no active row yet, edit and
        /// delete start disabled.
        /// </summary>
        protected MetricUserControl()
        {
            grid = new UltraGrid();
            addButton = new Button();
            editButton = new Button();
            deleteButton = new Button();

            grid.AfterRowActivate += grid_AfterRowActivate;
            grid.BeforeRowDeactivate += grid_BeforeRowDeactivate; // Update the status of CRUD buttons
            grid.DoubleClickCell += grid_DoubleClickCell; // Edit the selected metric
            UltraGridHelper.MapEnterKeyToDeactivateCell(grid);
            addButton.Click += addButton_Click;
            editButton.Click += editButton_Click;
            deleteButton.Click += deleteButton_Click;

            // Set the initial status of the CRUD buttons.
            EnableCrudButtons();
        }

        #endregion

        #region Properties

        protected abstract string MetricText { get; }

        [Bindable(true)]
        public List<T> Metrics
        {
            get { return metrics; }
            set
            { 
                // Each assignment wraps the list in a new BindingSource and replaces the grid's
                // data source.
                metrics = value;

                // Bind the grid's DataSource to the metrics through a binding source.
                var bindingSource = new BindingSource(metrics, null);
                grid.DataSource = bindingSource;
            }
        }
        
        public T SelectedMetric
        {
            get
            {
                // ListIndex is the row's position in the bound list, so it indexes Metrics
                // correctly even if the grid's display order differs.
                return grid.ActiveRow == null ? null : Metrics[grid.ActiveRow.ListIndex];
            }
        }

        #endregion

        #region Fire Event operations

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps it from becoming null between the check and
            // the call.
            PropertyChangedEventHandler tmpPropertyChanged = PropertyChanged;
            if (tmpPropertyChanged != null)
            {
                tmpPropertyChanged(this,
                                   new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Protected helper methods

        protected static void SetColumnCaption(UltraGridBand band, string columnKey, string caption)
        {
            var column = band.Columns[columnKey];
            // A missing column key is silently ignored.
            if (column == null) return;
            column.Header.Caption = caption;
        }

        protected void EnableCrudButtons()
        {
            // Edit and delete both depend only on whether a row is active.
            editButton.Enabled = deleteButton.Enabled = grid.ActiveRow != null;
        }

        #endregion

        #region Private helper methods

        private T GetMetricFromUser(string initialValue)
        {
            var metricDialog = new MetricDialog
            {
                MetricText = MetricText,
                MetricValue = initialValue,
                StartPosition = FormStartPosition.CenterScreen
            };

            // A cancelled dialog and an empty value both return null, and callers treat null as no
            // change.
            if (metricDialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            if (string.IsNullOrEmpty(metricDialog.MetricValue))
            {
                return null;
            }

            var metric = new T
            {
                Value = metricDialog.MetricValue
            };

            return metric;
        }

        #endregion

        #region Action methods

        protected virtual void addButton_Click(object sender, EventArgs e)
        {
            var newMetric = GetMetricFromUser(string.Empty);
            if (newMetric == null) return;

            // On a duplicate, the error is shown and the handler calls itself, reopening an empty
            // dialog until the user enters a new value or cancels.
            if (metrics.Contains(newMetric))
            {
                GlobalServices.MessageService.ShowError(StringResources.TranslationQualityAssessment_ErrorText_ItemAlreadyExists,
                                                        StringResources.TranslationQualityAssessment_ErrorTitle_ItemAlreadyExists);
                addButton_Click(sender, e); // Show the add dialog again.
                return;
            }

            metrics.Add(newMetric);
            // List<T> raises no change notifications, so the grid is rebound to show the new item.
            grid.DataBind();
            
            // Set the active row to the last row. The added row will get selected.
            grid.ActiveRow = grid.Rows[grid.Rows.Count - 1];
            EnableCrudButtons();
            OnPropertyChanged("Metrics");
        }

        protected virtual void editButton_Click(object sender, EventArgs e)
        {
            EditSelectedItem();
        }

        private void EditSelectedItem()
        {
            // This assumes an active row; the edit button is enabled only when one exists.
            var metric = GetMetricFromUser(SelectedMetric.Value);
            if (metric == null) return;
            // Comparing against the selected metric lets an unchanged value pass. For example,
            // editing "A" and keeping "A" is not reported as a duplicate of itself.
            if (!SelectedMetric.Equals(metric) && metrics.Contains(metric))
            {
                GlobalServices.MessageService.ShowError(StringResources.TranslationQualityAssessment_ErrorText_ItemAlreadyExists,
                                                        StringResources.TranslationQualityAssessment_ErrorTitle_ItemAlreadyExists);
                EditSelectedItem(); // Show the edit dialog again.
                return;
            }

            // The value is copied onto the existing object, so the list keeps the same instance
            // and position.
            SelectedMetric.Value = metric.Value;
            
            // Only the active row is refreshed instead of rebinding the whole grid.
            grid.ActiveRow.Refresh(RefreshRow.FireInitializeRow);
            OnPropertyChanged("Metrics");
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // The position is saved so the row now occupying it can be activated. With 5 rows,
            // deleting index 2 activates the next item. Deleting index 4 leaves 4 rows, and 4 < 4
            // fails, so no row is activated.
            int rowIndex = grid.ActiveRow.Index;

            // Items are collected first because removing while enumerating selected rows would
            // shift the ListIndex values.
            var removeThese = new List<T>();
            foreach (UltraGridRow row in grid.Selected.Rows)
            {
                removeThese.Add(Metrics[row.ListIndex]);
            }
            // Every list element equal to a selected item is removed.
            Metrics.RemoveAll(removeThese.Contains);
            grid.DataBind();

            // Ensure that the active row is valid when grid rows are deleted.
            if (rowIndex < grid.Rows.Count)
            {
                grid.ActiveRow = grid.Rows[rowIndex];
            }

            EnableCrudButtons();
            OnPropertyChanged("Metrics");
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Keeps the button states in step with the active row.
        /// </summary>
        private void grid_AfterRowActivate(object sender, EventArgs e)
        {
            EnableCrudButtons();
        }

        private void grid_BeforeRowDeactivate(object sender, CancelEventArgs e)
        {
            EnableCrudButtons();
        }

        private void grid_DoubleClickCell(object sender, DoubleClickCellEventArgs doubleClickCellEventArgs)
        {
            // Double-clicking a cell edits the active row, just like the edit button.
            EditSelectedItem();
        }

        #endregion
    }
}
