/*
 * A modal dialog for editing a delete-field-value edit action: it hosts a
 * DeleteFieldValueEditActionControl between a title bar and a button panel. The EditAction and
 * Fields properties pass straight through to that inner control, so the control holds all of the
 * editing state. When OK is clicked and the control's validation fails, the form resets its
 * DialogResult so the dialog stays open. F1 help opens a fixed context help topic.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
    public class DeleteFieldValueEditActionForm : Form, IEditActionForm
    {
        private IContainer components;
        private SimpleTitleControl _titleControl;
        private ButtonPanel _buttonPanel;
        private DeleteFieldValueEditActionControl _editActionControl;

        public DeleteFieldValueEditActionForm()
        {
            InitializeComponent();
            
            // This runs after InitializeComponent, which sets TitleIcon to null, so the batch-edit
            // icon has to be assigned here.
            _titleControl.TitleIcon = ImageResources.BatchEdit;

            _buttonPanel.ButtonClicked += new ButtonClickEventHandler(_buttonPanel_ButtonClicked);
        }

        /// <summary>
        /// Show the Help page
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        { 
            var helpService = GlobalServices.HelpService;
            helpService.ShowContextHelp("Edit_Action_Delete_Field_Values");
            // The request is marked handled before the base call, so no further default help
            // handling follows the context help page.
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }

        public EditAction EditAction
        {
            get
            {
                return _editActionControl.EditAction;
            }
            set
            {
                // A value of any other EditAction type throws InvalidCastException here; null
                // passes through the cast unchanged.
                _editActionControl.EditAction = (EditActionDeleteFieldValue)value;
            }
        }

        public Form Form
        {
            get
            {
                return this;
            }
        }

        public System.Collections.Generic.ICollection<LanguagePlatform.TranslationMemoryApi.FieldDefinition> Fields
        {
            get
            {
                return _editActionControl.Fields;
            }
            set
            {
                _editActionControl.Fields = value;
            }
        }

        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            // Because of the short-circuit, validation runs only for the OK button, and other
            // buttons close the form without validating.
            if (buttonType == Buttons.OK && !_editActionControl.ValidateInput())
            {
                // In WinForms, a DialogResult of None keeps a modal form open, so the user can
                // correct the input.
                DialogResult = DialogResult.None;
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // This can be null because InitializeComponent never creates a components
                // container.
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteFieldValueEditActionForm));
	        Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditActionDeleteFieldValue editActionDeleteFieldValue1 = new Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditActionDeleteFieldValue();
	        _buttonPanel = new Garletor.Platform.UI.ButtonPanel();
	        _editActionControl = new Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors.DeleteFieldValueEditActionControl();
	        _titleControl = new Garletor.TranslationStudio.TranslationMemoryManager.SimpleTitleControl();
	        this.SuspendLayout();
	        // 
	        // _buttonPanel
	        // 
	        this._buttonPanel.ButtonHeight = 23;
	        this._buttonPanel.ButtonMargin = 8;
	        this._buttonPanel.ButtonRightMargin = 8;
	        this._buttonPanel.ButtonTopMargin = 8;
	        this._buttonPanel.ButtonWidth = 75;
	        resources.ApplyResources(this._buttonPanel, "_buttonPanel");
	        this._buttonPanel.Name = "_buttonPanel";
	        // 
	        // _editActionControl
	        // 
	        resources.ApplyResources(this._editActionControl, "_editActionControl");
	        editActionDeleteFieldValue1.FieldNames = ((System.Collections.Generic.IList<string>)(resources.GetObject("editActionDeleteFieldValue1.FieldNames")));
	        this._editActionControl.EditAction = editActionDeleteFieldValue1;
	        this._editActionControl.Fields = null;
	        this._editActionControl.Name = "_editActionControl";
	        // 
	        // _titleControl
	        // 
	        resources.ApplyResources(this._titleControl, "_titleControl");
	        this._titleControl.Name = "_titleControl";
	        this._titleControl.ShowLine = true;
	        this._titleControl.TitleIcon = null;
	        // 
	        // $this
	        // 
	        resources.ApplyResources(this, "$this");
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.Controls.Add(this._editActionControl);
	        this.Controls.Add(this._buttonPanel);
	        this.Controls.Add(this._titleControl);
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "DeleteFieldValueEditActionForm";
	        this.ShowIcon = false;
	        this.ShowInTaskbar = false;
	        this.ResumeLayout(false);
        }
        #endregion
    }
}
