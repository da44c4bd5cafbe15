/*
 * Dialog for editing one search-and-replace action, stacking a title, the editor control and a
 * button panel. The EditAction property passes straight through to the control. On OK the
 * control's input check runs, and a failed check keeps the dialog open. The Validate property runs
 * the control's validation without the dialog being shown.
 */
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using EditAction = Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction.EditAction;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    public partial class SearchReplaceEditActionForm : Form, IEditActionForm
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private SimpleTitleControl _titleControl;
        private SearchReplaceEditActionControl _editActionControl;
        private Garletor.MultiTerm.Desktop.Common.ButtonPanel _buttonPanel;

        public SearchReplaceEditActionForm()
        {
            // Must run first, because the title, editor and button fields are created here and
            // used by the lines below.
            InitializeComponent();

            _titleControl.TitleIcon = PluginResources.Batch_Edit_Icon;
            // Fills the control's tree at construction, before any action is assigned through
            // EditAction.
            _editActionControl.PopulateTree();

            _buttonPanel.ButtonClicked += new ButtonClickEventHandler(_buttonPanel_ButtonClicked);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Shows the batch-edit help topic and marks the request handled.
            GlobalServices.HelpService.ShowContextHelp("MTBatchEdit");
            hevent.Handled = true;

            base.OnHelpRequested(hevent);
        }

        #region IEditActionForm
        public EditAction EditAction
        {
            get { return _editActionControl.EditAction; }
            // Casts to EditActionSearchReplace, so assigning another action type throws.
            set { _editActionControl.EditAction = (EditActionSearchReplace)value; }
        }

        public Form Form => this;

        #endregion

        #region Button handling
        public EditActionSearchReplace Validate
        {
            get
            {
                // Reads the action back from the control and hands it to the control's Validate;
                // each read of this property repeats the validation.
                return _editActionControl.Validate((EditActionSearchReplace)EditAction);
            }
        }
        void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            // Setting DialogResult to None cancels the close that OK would cause, so invalid input
            // leaves the dialog open. Other buttons close it with their own result.
            if ((buttonType == Buttons.OK) && (!_editActionControl.ValidateInput()))
            {
                DialogResult = DialogResult.None;
            }            
        }

        void _buttonPanel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key press reaching the button panel is marked handled, including Escape.
            e.Handled = true; // prevent unhandled ESC keybord action
        }        
        #endregion
    }
}
