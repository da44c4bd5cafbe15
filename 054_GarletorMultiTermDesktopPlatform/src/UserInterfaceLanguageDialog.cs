/*
 * Presents a fixed-size dialog for choosing the user interface language, with no state of its own
 * beyond its child controls. Callers fill the flag combo box through SetAvailableUILanguages, then
 * preselect or read the choice through SelectedUICultureInfo. The IDialog members simply forward
 * to the Form so the dialog can be shown modally.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	/// <summary>
	/// Summary description for UserInterfaceLanguageDialog.
	/// </summary>
	public class UserInterfaceLanguageDialog : Form, IUserInterfaceLanguageDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private Garletor.MultiTerm.Desktop.Common.ButtonPanel _buttonPanel;
		private System.Windows.Forms.Label label2;
		private Garletor.MultiTerm.Desktop.Common.FlagsComboBox _flagsCombo;

		public UserInterfaceLanguageDialog()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();

			// InitializeComponent sets ShouldSort to true, so this line must run after it to leave
			// the combo with sorting switched off.
			_flagsCombo.ShouldSort = false;
		}

        protected override void OnHelpRequested( HelpEventArgs hevent )
        {
            GlobalServices.HelpService.ShowContextHelp( HelpID_Desktop.User_Interface_Language );
            // Marking the request handled before calling base stops base processing from passing
            // it on to a parent, so only this context help topic is shown.
            hevent.Handled = true;
            base.OnHelpRequested( hevent );
        }
        #region IDialog
        public bool IsVisible
        {
            get { return Visible; }
        }

        public IWin32Window NativeWindow
        {
            get { return this; }
        }

        /// <summary>
        /// Explicit implementation, so IDialog callers get the standard modal Form.ShowDialog with
        /// the given owner.
        /// </summary>
        DialogResult IDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        System.Drawing.Size IDialog.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        System.Windows.Forms.FormBorderStyle IDialog.FormBorderStyle
        {
            get { return FormBorderStyle; }
            set { FormBorderStyle = value; }
        }
        #endregion

        #region IUserInterfaceLanguageDialog Members

        public CultureInfo SelectedUICultureInfo
        {
            // The selection lives only in the combo box, and both accessors pass straight through
            // to it.
            get { return _flagsCombo.SelectedCultureInfo; }
            set { _flagsCombo.SelectedCultureInfo = value; }
        }

        public void SetAvailableUILanguages(IList<Language> languages)
        {
            _flagsCombo.SetLanguages(languages);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components here, so it stays null and this check
            // skips disposing it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInterfaceLanguageDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._buttonPanel = new Garletor.MultiTerm.Desktop.Common.ButtonPanel();
            this._flagsCombo = new Garletor.MultiTerm.Desktop.Common.FlagsComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // _buttonPanel
            // 
            this._buttonPanel.AccessibleDescription = null;
            this._buttonPanel.AccessibleName = null;
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.BackgroundImage = null;
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 8;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            this._buttonPanel.Font = null;
            this._buttonPanel.Name = "_buttonPanel";
            // 
            // _flagsCombo
            // 
            this._flagsCombo.AccessibleDescription = null;
            this._flagsCombo.AccessibleName = null;
            resources.ApplyResources(this._flagsCombo, "_flagsCombo");
            this._flagsCombo.BackgroundImage = null;
            this._flagsCombo.DisplayMember = "DisplayName";
            this._flagsCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._flagsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._flagsCombo.Font = null;
            this._flagsCombo.FormattingEnabled = true;
            this._flagsCombo.Name = "_flagsCombo";
            this._flagsCombo.ShouldSort = true;
            this._flagsCombo.ValueMember = "lcid";
            // 
            // UserInterfaceLanguageDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this._flagsCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._buttonPanel);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "UserInterfaceLanguageDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }

}
