/*
 * Lets the user enter a folder path, either typed into a text box or chosen through a browse
 * button laid out beside it in a two-column table. Clicking the button opens a folder browser that
 * starts from the current Folder text, and a non-null result is written back into the text box.
 * ShowNewFolderButton is read only when the button is clicked, so changing it affects the next
 * browse.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Garletor.Desktop.Common
{
    # region Class Documentation
    // This control consists of a text box and a button. The button is Browse for folder...
    // for editing the text box. To be used in dialogs wanting user to select a path.
    # endregion
    public class FolderTextBox : UserControl
    {
        #region "Class Implementation"
        # region "Class Variables"
        /// <summary>
        /// Defaults to true; when false, NoNewFolderButton is added to the browse dialog's flags.
        /// </summary>
        private bool _showNewFolderButton = true;

        private TableLayoutPanel _tableLayoutPanel;
        private Button _browseButton;
        private System.Windows.Forms.TextBox _textBox;

        private System.ComponentModel.Container components = null;
        # endregion

        # region "Constructor"
        public FolderTextBox()
        {
            InitializeComponent();
        }
        # endregion

        # region "Dispose"

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        # endregion

        # region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.Desktop.Common.FolderTextBox));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._browseButton = new System.Windows.Forms.Button();
            this._textBox = new System.Windows.Forms.TextBox();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._browseButton, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._textBox, 0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _browseButton
            // 
            resources.ApplyResources(this._browseButton, "_browseButton");
            this._browseButton.Name = "_browseButton";
            this._browseButton.Click += new System.EventHandler(this._browseButton_Click);
            // 
            // _textBox
            // 
            resources.ApplyResources(this._textBox, "_textBox");
            this._textBox.Name = "_textBox";
            // 
            // FolderTextBox
            // 
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "FolderTextBox";
            resources.ApplyResources(this, "$this");
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        # endregion
        # endregion

        #region "Event handlers"
        private void _browseButton_Click(object sender, EventArgs e)
        {
            BrowseFlags flags = BrowseFlags.EditBox | BrowseFlags.NewDialogStyle;

            if (!_showNewFolderButton)
                flags |= BrowseFlags.NoNewFolderButton;

            string folder = Util.ShowFolderBrowserDialog(this, "", Folder, flags);
            // A null result leaves the typed text untouched.
            if (folder != null)
                Folder = folder;
        }

        #endregion


        #region "Properties"
        /// <summary>
        /// Reads and writes the text box directly, so typed text and browsed paths share one value,
        /// with no validation.
        /// </summary>
        public string Folder
        {
            get
            {
                return _textBox.Text;
            }
            set
            {
                _textBox.Text = value;
            }
        }

        public bool ShowNewFolderButton
        {
            get
            {
                return _showNewFolderButton;
            }
            set
            {
                _showNewFolderButton = value;
            }
        }
        #endregion
    }
}
