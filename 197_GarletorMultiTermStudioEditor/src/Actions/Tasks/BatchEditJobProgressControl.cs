/*
 * Adds a details button to the compound job progress panel of the batch-edit wizard, placed just
 * left of the inherited results button. Clicking it opens a modal dialog that shows the edit
 * actions from the wizard data passed in at construction. The button starts disabled, and callers
 * switch it on through DetailsButtonEnabled. Every control added to the panel, the button
 * included, is tagged with the button and brought to the front.
 */
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard;
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks
{
    class BatchEditJobProgressControl : CompoundJobProgressControl
    {
        private Button _detailsButton;

        public BatchEditJobProgressControl(BatchEditWizardData batchEditWizardData)
        {
            BatchEditWizardData = batchEditWizardData;
            // The handler is hooked up before the button is added, so the button's own
            // ControlAdded event also runs it and sets the button's Tag to the button itself.
            ControlAdded += control_ControlAdded;

            Controls.Add(CreateButton());
        }

        private Button CreateButton()
        {
            _detailsButton = new Button();
            _detailsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Sits one results-button width plus a DPI-scaled gap left of the results button. If
            // the gap stays 5 at the current DPI, a results button at X=300 that is 75 wide puts
            // this button at X=220.
            _detailsButton.Location = new System.Drawing.Point(ResultsButton.Location.X - ResultsButton.Width - DpiAwareUtil.AdjustWidthForCurrentDpi(5), ResultsButton.Location.Y);
            _detailsButton.Name = "showDetails";
            _detailsButton.Size = ResultsButton.Size;
            _detailsButton.TabIndex = 2;
            _detailsButton.Text = PluginResources.Show_Details_Button;
            _detailsButton.UseVisualStyleBackColor = true;
            // Stays disabled until a caller sets DetailsButtonEnabled, so the dialog cannot be
            // opened before there is anything to show.
            _detailsButton.Enabled = false;
            _detailsButton.Click += button_Click;

            return _detailsButton;
        }

        void control_ControlAdded(object sender, ControlEventArgs e)
        {
            // Runs for any control added to this panel, not only the button, and points its Tag at
            // the details button.
            e.Control.Tag = _detailsButton;
            e.Control.BringToFront();
        }

        private void button_Click(object sender, EventArgs e)
        {
            ShowResults();
        }

        private void ShowResults()
        {
            // The dialog is disposed when the using block ends, after ShowDialog returns, so it is
            // rebuilt from BatchEditWizardData on every click.
            using (ShowDetailsDialog results = new ShowDetailsDialog(BatchEditWizardData))
            {
                results.PopulateEditActionGrid();
                results.Message = PluginResources.BatchWizardPageContol_Message;
                results.TitleIcon = PluginResources.Batch_Edit_Icon;
                results.ShowDialog();
            }
        }

        public BatchEditWizardData BatchEditWizardData { get; set; }

        /// <summary>
        /// Forwards to the button that the constructor creates, so it is never null once
        /// construction has finished.
        /// </summary>
        public bool DetailsButtonEnabled
        {
            get { return _detailsButton.Enabled; }
            set { _detailsButton.Enabled = value; }
        }
    }
}
