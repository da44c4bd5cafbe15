/*
 * User control for the filter page: it fills the filter list on creation, exposes the chosen
 * filter and asks for confirmation when none is chosen.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Studio.Common;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard
{
    public partial class DeleteScriptWizardPageControl : UserControl, IWizardControl
    {
        public DeleteScriptWizardPageControl()
        {
            // LoadListBox is async void, so the list may finish filling after the constructor
            // returns.
            InitializeComponent();

            _filterControl.LoadListBox();
        }

        /// <summary>
        /// Passes through to the list control, where a null filter means none was selected.
        /// </summary>
        public IFilterDefinition Filter
        {
            get { return _filterControl.SelectedFilter; }
            set { _filterControl.SelectedFilter = value; }
        }

        /// <summary>
        /// A null filter makes the user confirm; OK returns true and the run uses no filter, while
        /// Cancel returns false and keeps the page open.
        /// </summary>
        public bool ValidateInput()
        {
            if (_filterControl.SelectedFilter == null) 
            { 
                DialogResult res = GlobalServices.MessageService.ShowOkCancelWarning(this, PluginResources.DeleteScriptWizardPageControl_Question_RunScriptWithEmptyFilter);
                if (res == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Set by the wizard page from its shared data.
        /// </summary>
        private TermbaseStatus _termbaseStatus;

        public TermbaseStatus TermBaseStatus
        {
            get { return _termbaseStatus; }
            set { _termbaseStatus = value; }
        }
    }
}
