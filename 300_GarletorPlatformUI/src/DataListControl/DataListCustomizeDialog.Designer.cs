using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Platform.UI.DataListControl
{
    partial class DataListCustomizeDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                components?.Dispose();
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
            ComponentResourceManager? resources = new ComponentResourceManager(typeof(DataListCustomizeDialog));
            _columnChooser = new DataListColumnChooser();
            _buttonPanel = new ButtonPanel();
            SuspendLayout();
            // 
            // _columnChooser
            // 
            resources.ApplyResources(_columnChooser, "_columnChooser");
            _columnChooser.CanEditName = true;
            _columnChooser.DataList = null;
            _columnChooser.Name = "_columnChooser";
            // 
            // _buttonPanel
            // 
            _buttonPanel.ButtonHeight = 23;
            _buttonPanel.ButtonMargin = 8;
            _buttonPanel.ButtonRightMargin = 8;
            _buttonPanel.ButtonTopMargin = 8;
            _buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(_buttonPanel, "_buttonPanel");
            _buttonPanel.Name = "_buttonPanel";
            _buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
            // 
            // DataListCustomizeDialog
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(_columnChooser);
            Controls.Add(_buttonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DataListCustomizeDialog";
            Load += DataListCustomizeDialog_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DataListColumnChooser? _columnChooser;
        private ButtonPanel? _buttonPanel;
    }
}
