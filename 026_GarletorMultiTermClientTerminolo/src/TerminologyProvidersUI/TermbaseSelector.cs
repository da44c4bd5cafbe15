using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Settings;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
	/// <summary>
	/// The form which provides users with an interface for selecting term bases for use.
	/// </summary>
	public class TermbaseSelector : Form
	{
		#region fields

        /// <summary>
        /// The name of this form; the name is used to save this form's settings between application uses.
        /// </summary>
        private const string TermbaseSelectorForm = "TermbaseSelector";

        /// <summary>
        /// True if this instance of TMS will access servers available outside of the local network; otherwise False.
        /// </summary>
        private bool _DisableRemoteConnections;

        #endregion

        /// <summary>
        /// Gets the server info of the termbase list.
        /// </summary>
        public ServerInfo ServerInfo => lstTermbases.ServerInfo;

        /// <summary>
        /// A generic IList object that holds the actual terminology providers for the selected termbase names.
        /// </summary>
        public IList<ITerminologyProvider> SelectedTermbases => lstTermbases.SelectedTermbases;

	    /// <summary>
	    /// Gets or sets false if only one termbase may be selected.
	    /// If True multiple termbases may be selected at one time; otherwise False.
	    /// </summary>
	    public bool MultiSelect
	    {
	        get => lstTermbases.MultiSelect;
	        set => lstTermbases.MultiSelect = value;
	    }

	    /// <summary>
	    /// Gets or sets a value indicating whether no remote connections (even if the client IS on a network) should occur.
	    /// </summary>
	    public bool DisableRemoteConnections
	    {
	        get => _DisableRemoteConnections;
	        set
	        {
	            _DisableRemoteConnections = value;
	            // Disabling remote connections turns off both the server and login buttons; local
	            // browsing is unaffected.
	            cmdServers.Enabled = !value;
	            cmdLogin.Enabled = !value;
	        }
	    }

	    /// <summary>
	    /// Gets or sets a value indicating whether no local connections (even if the client can access them) should occur.
	    /// </summary>
	    public bool DisableLocalConnections
	    {
	        // There is no backing field; the state is read straight from the Browse button.
	        get => !cmdBrowse.Enabled;
	        set => cmdBrowse.Enabled = !value;
	    }

	    /// <summary>
		/// Initializes a new instance of the TermbaseSelector class.
		/// </summary>
        /// <param name="projectTermbases">Which project termbases mandated by the caller (null in case of the Owner window, which means default form display).</param>
        public TermbaseSelector(IList<string> projectTermbases)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Kept on top until the first Layout event, which clears TopMost.
            this.TopMost = true;
            this.lstTermbases.SetCurrentProjectTermbases(projectTermbases);
		}

        #region events
        private void Termbase_Selector_Load(object sender, EventArgs e)
        {
            // get the default form positioning (top-left?  size?)
            GuiSettings.LoadForm(this, TermbaseSelectorForm);

            // add a link to the Open Exchange website
            webLink.Links.Add(0, webLink.Text.Length, ResourceLibrary.GetString("OpenExchangeLink"));

            // when the user clicks on the link, run the default browser with the link as the first command-line argument
            webLink.Click += webLink_Click;
            // Login is only enabled when remote connections are allowed and at least one server is registered.
            cmdLogin.Enabled = !_DisableRemoteConnections && ServerLogin.GetServerCount() > 0;
        }

        private void webLink_Click(object sender, EventArgs e)
        {
            // create a local version of the LinkLabel calling us
            LinkLabel ll = sender as LinkLabel;

            // create a local version of the link, and cast the data over to a string
            string link = ll.Links[0].LinkData as string;

            // start the process (i.e. open the default browser) with the link as the process "target"
            Process.Start(link);
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            // first load sample termbases
            IOUtilities.CopySampleTermbases();

            // ok, do the local server browse thing
            lstTermbases.Browse();
        }

        private void cmdLogin_Click(object sender, EventArgs e)
        {
            lstTermbases.ShowLogInDialog();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Only closing with OK saves the form's position and size, under the same name Load
            // reads them back with. Cancel leaves the stored values unchanged.
            DialogResult = DialogResult.OK;
            GuiSettings.SaveForm(this, TermbaseSelectorForm);
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private bool m_bLayoutCalled;

        /// <summary>
        /// Runs once, on the first layout. The activity bar is handed to this form as owner and the
        /// form is brought to the front. Then the bar is hidden and TopMost is dropped, so the
        /// dialog stops staying above other windows.
        /// </summary>
        private void Termbase_Selector_Layout(object sender, LayoutEventArgs e)
        {
            if (!m_bLayoutCalled)
            {
                m_bLayoutCalled = true;
                if (ActivityBar.ActivityBarForm != null)
                    ActivityBar.ActivityBarForm.Owner = this;
                Activate();

                ActivityBar.HideActivityBar();
                TopMost = false;
            }
        }
        #endregion

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            GlobalServices.HelpService.ShowContextHelp("MultiTerm_Select_Termbases");
        }

        private void cmdServers_Click(object sender, EventArgs e)
        {
            lstTermbases.ShowServersDialog();

            // The server dialog may add or remove servers, so the login button is re-evaluated
            // afterwards.
            cmdLogin.Enabled = ServerLogin.GetServerCount() > 0;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            GlobalServices.HelpService.ShowContextHelp("MultiTerm_Select_Termbases");
            // Marking the request handled before calling base stops it from being passed on to
            // parent controls, so only this help topic opens.
            hevent.Handled = true;

            base.OnHelpRequested(hevent);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Button cmdLogin;
        private Button cmdClose;
        private Button cmdCancel;
        private Button cmdBrowse;
        private TableLayoutPanel tableLayoutPanel;
        private TermbaseSelectorList lstTermbases;
        private Button cmdHelp;
        private Button cmdServers;
        private LinkLabel webLink;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermbaseSelector));
            this.cmdLogin = new Button();
            this.cmdClose = new Button();
            this.cmdCancel = new Button();
            this.cmdBrowse = new Button();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.lstTermbases = new TermbaseSelectorList();
            this.cmdHelp = new Button();
            this.cmdServers = new Button();
            this.webLink = new LinkLabel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdLogin
            // 
            resources.ApplyResources(this.cmdLogin, "cmdLogin");
            this.cmdLogin.Name = "cmdLogin";
            this.cmdLogin.UseVisualStyleBackColor = true;
            this.cmdLogin.Click += new EventHandler(this.cmdLogin_Click);
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdBrowse
            // 
            resources.ApplyResources(this.cmdBrowse, "cmdBrowse");
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.cmdLogin, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lstTermbases, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.cmdBrowse, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.cmdHelp, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.cmdCancel, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.cmdClose, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.cmdServers, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.webLink, 0, 6);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lstTermbases
            // 
            resources.ApplyResources(this.lstTermbases, "lstTermbases");
            this.lstTermbases.MultiSelect = true;
            this.lstTermbases.Name = "lstTermbases";
            this.tableLayoutPanel.SetRowSpan(this.lstTermbases, 6);
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new EventHandler(this.cmdHelp_Click);
            // 
            // cmdServers
            // 
            resources.ApplyResources(this.cmdServers, "cmdServers");
            this.cmdServers.Name = "cmdServers";
            this.cmdServers.UseVisualStyleBackColor = true;
            this.cmdServers.Click += new EventHandler(this.cmdServers_Click);
            // 
            // webLink
            // 
            resources.ApplyResources(this.webLink, "webLink");
            this.webLink.Name = "webLink";
            this.webLink.TabStop = true;
            // 
            // TermbaseSelector
            // 
            this.AcceptButton = this.cmdClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = TermbaseSelectorForm;
            this.Load += new EventHandler(this.Termbase_Selector_Load);
            this.Layout += new LayoutEventHandler(this.Termbase_Selector_Layout);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
