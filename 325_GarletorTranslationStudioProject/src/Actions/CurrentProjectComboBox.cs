/*
 * A toolbar drop-down that shows and sets the current project of the project management service.
 * GetControl subscribes to the service's events and builds the list through FillComboBox, which
 * runs again on every ProjectsChanged. The list always starts with a placeholder entry, followed
 * by the projects sorted by name. Selection flows both ways, and the shared _isUpdating flag stops
 * a change made by one side from echoing back through the other side's handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Controls;

using Garletor.ProjectApi;

using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class CurrentProjectComboBox : IPluginCommandBarControl
    {
        #region Private members

        private IStudioWindow _window;
        private IProjectManagementService _service;

        private ComboBox _comboBox;
        /// <summary>
        /// Set while this class itself changes the selection or the service, so the handlers that
        /// fire as a result return at once instead of looping.
        /// </summary>
        private bool _isUpdating;

        /// <summary>
        /// This is a string, not an IProject, so picking it makes the `as IProject` cast yield
        /// null.
        /// </summary>
        private string NoProjectItem = StringResources.CurrentProjectComboBox_NoCurrentProjectItem;

        #endregion

        #region IPluginCommandBarControl Members

        public Control GetControl(IStudioWindow window)
        {
            _window = window;
            _service = _window.ServiceContext.GetService<IProjectManagementService>();

            _service.ProjectsChanged += _service_ProjectsChanged;
            _service.CurrentProjectChanged += _service_CurrentProjectChanged;

            _comboBox = new ComboBox();
            _comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBox.SelectedIndexChanged += _comboBox_SelectedIndexChanged;

            FillComboBox();

            return _comboBox;
        }

        #endregion

        #region Private methods

        private void _comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            try
            {
                _isUpdating = true;
                // Picking the placeholder entry sets CurrentProject to null.
                _service.CurrentProject = _comboBox.SelectedItem as IProject;
                // Reads the value back from the service, so the list shows what the service
                // actually holds.
                UpdateComboBoxSelection();
            }
            finally
            {
                _isUpdating = false;
            }
        }

        private void _service_CurrentProjectChanged(object sender, EventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            _isUpdating = true;
            UpdateComboBoxSelection();
            _isUpdating = false;
        }

        private void _service_ProjectsChanged(object sender, EventArgs e)
        {
            FillComboBox();
        }

        private void UpdateComboBoxSelection()
        {
            // Null maps back to the first entry.
            _comboBox.SelectedItem = (_service.CurrentProject == null) ? NoProjectItem : _service.CurrentProject;
        }

        private void FillComboBox()
        {
            try
            {
                _isUpdating = true;
                var projects = _service.Projects;
                // Sorts in place using ordinal order, so uppercase comes first: "Zeta" sorts
                // before "alpha".
                Array.Sort(projects, (p1, p2) => string.Compare(p1.Name, p2.Name, StringComparison.Ordinal));

                // Repainting is suspended while the items are rebuilt.
                _comboBox.BeginUpdate();
                _comboBox.Items.Clear();
                _comboBox.Items.Add(NoProjectItem);
                _comboBox.Items.AddRange(projects);
                _comboBox.EndUpdate();

                // Clearing the items dropped the selection, so it is restored from the service.
                UpdateComboBoxSelection();
                AutoSizeCombo();
            }
            finally
            {
                _isUpdating = false;
            }
        }

        private void AutoSizeCombo()
        {
            var maxWidth = 0;
            using (var gr = _comboBox.CreateGraphics())
            {
                foreach (var item in _comboBox.Items)
                {
                    var text = item.ToString();
                    var size = gr.MeasureString(text, _comboBox.Font);
                    maxWidth = Math.Max(maxWidth, (int)size.Width);
                }
            }
            // The width is the widest measured item text, truncated to an int, plus 20 pixels; for
            // example, 143.7 gives 163.
            _comboBox.Width = maxWidth + 20;
        }

        #endregion
    }
}
