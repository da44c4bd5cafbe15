using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
    #region Public classes

    /// <summary>
    /// Base Class TmTemplateServerBrowser and  other classes.
    /// </summary>
    public abstract class TmServerBrowser : SplitButton, IBrowserDialogSupport
    {
        #region private field

        /// <summary>
        /// The selected object.
        /// </summary>
        protected object _serverObjectToSelect;

        /// <summary>
        /// The new server object after changes, which is set at the end of the dialog.
        /// </summary>
        protected object _selectedServerObject;

        /// <summary>
        /// Text box with the full name of the selected server object.
        /// </summary>
        private System.Windows.Forms.TextBox _selectedServerObjectTextBox;

        /// <summary>
        /// Dialog to browse the TM Resource Configuration of the TIProvider.TM
        /// </summary>
        private IServerBrowserDialog _dialog;

        /// <summary>
        /// Context menu items.
        /// </summary>
        private ContextMenuStrip _contextMenuStrip;

        /// <summary>
        /// Clear context menu items.
        /// </summary>
        private ToolStripMenuItem _clearToolStripMenuItem;

        private IContainer components;

        #endregion

        #region Abstract methods

        /// <summary>
        /// Create a control for browsing the server object that this browser is for.
        /// </summary>
        public abstract IBrowserControl CreateBrowserControl();

        /// <summary>
        /// Return description of this browser. Used for error messages.
        /// </summary>
        public abstract string GetBrowserDescription();
        #endregion

        #region Events

        /// <summary>
        /// Fires when a sever obeject has been selected.
        /// </summary>
        public event EventHandler SelectedServerItemChanged;
        #endregion

        #region Construction
        public TmServerBrowser()
        {
            // The designer setup must run before the context menu is built.
            InitializeComponent();

            // Runs inside the base constructor, so overrides of GetNumberOfContextItems and
            // CanShowClearContextMenuItem see derived fields before the derived constructor has
            // set them.
            AddContextMenu();
        }
        #endregion
        #region Destructor

        /// <summary>
        /// Disposes the server browser and its components.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_dialog != null)
                {
                    // The dialog is cached across clicks and is owned by this control, so it is
                    // disposed here.
                    _dialog.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Properties
        /// <summary>
        /// TIP.TM server 
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TranslationProviderServer TranslationProviderServer { get; set; }

        /// <summary>
        /// Text box with the full name of the selected server object.
        /// </summary>
        [DefaultValue(null)]
        public System.Windows.Forms.TextBox SelectedServerObjectTextBox
        {
            get { return _selectedServerObjectTextBox; }
            set
            {
                _selectedServerObjectTextBox = value;
                if (_selectedServerObjectTextBox != null)
                {
                    // The text box only mirrors the selection, so editing by hand is blocked and
                    // it is taken out of the tab order.
                    _selectedServerObjectTextBox.ReadOnly = true;
                    _selectedServerObjectTextBox.TabStop = false;
                    UpdateSelectedServerObjectTextBox();
                }
            }
        }

        /// <summary>
        /// Return true if the browser has a server object selected.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSelectedServerObject
        {
            // Reading BrowserDialog may create the dialog and load its data from the server.
            get { return (_serverObjectToSelect != null || BrowserDialog.SelectedServerObject != null); }
        }

        /// <summary>
        /// Return the currently selected object's name.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedServerObjectName
        {
            get { return BrowserDialog.SelectedServerObjectName; }
        }

        /// <summary>
        /// Get the browser dialog.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IServerBrowserDialog BrowserDialog
        {
            // Passing false leaves a cached dialog as it is and only rebuilds or refreshes it when
            // it is missing, has errors or the server has changed.
            get { return GetBrowserDialog(false); }
        }

        /// <summary>
        /// Return true when Clear context item needs to be shown.
        /// If this returns true you cannot show any other items from AddContextMenuItems method.
        /// </summary>
        protected bool ShowClearContextMenuItem
        {
            get { return CanShowClearContextMenuItem(); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the selected server object.
        /// </summary>
        /// <param name="toSelect">Server object to select.</param>
        public void SetSelectedServerObject(object toSelect)
        {
            // A pending selection takes priority over the last dialog result; the result is
            // cleared so the two cannot disagree.
            _serverObjectToSelect = toSelect;
            _selectedServerObject = null;
            if (_dialog != null && !_dialog.IsDisposed)
            {
                _dialog.SelectedServerObject = toSelect;
            }
            UpdateSelectedServerObjectTextBox();
            // No change event is raised here, only the text box and menu state are updated.
            EnableContextMenuItems();
        }

        /// <summary>
        /// Gets the "owned" version of the current server object.
        /// </summary>
        /// <returns>Server object.</returns>
        public object GetSelectedServerObject()
        {
            // The pending selection wins over the object chosen in the dialog.
            if (_serverObjectToSelect != null)
            {
                return _serverObjectToSelect;
            }
            return _selectedServerObject;
        }
        /// <summary>
        /// Gets called when the button part of the control has been clicked.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnClick(EventArgs e)
        {
            IServerBrowserDialog dialog = GetBrowserDialog(true);
            // A dialog that already has a selection keeps it, so reopening shows the last choice
            // and not the stored one.
            if (dialog.SelectedServerObject == null)
            {
                if (_serverObjectToSelect != null)
                {
                    dialog.SelectedServerObject = _serverObjectToSelect;
                }
                else if (_selectedServerObject != null)
                {
                    dialog.SelectedServerObject = _selectedServerObject;
                }
                else
                {
                    dialog.SelectedServerObject = null;
                }
            }
            DialogResult result = dialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // After OK the dialog result becomes the only selection and the pending object is
                // dropped.
                _selectedServerObject = dialog.SelectedServerObject;
                _serverObjectToSelect = null;
                UpdateSelectedServerObjectTextBox();
                OnSelectedServerItemChanged();
            }
            // The base click runs after the modal dialog closes, whatever the result was.
            base.OnClick(e);
        }

        /// <summary>
        /// Get name of the given server object.
        /// </summary>
        protected virtual string GetServerObjectName(object serverObject)
        {
            // Derived classes must override this; the text box update calls it whenever an object
            // is selected.
            throw new NotImplementedException("Derived class should always implement GetServerObjectName method.");
        }

        /// <summary>
        /// Create a dialog which includes templates.
        /// </summary>
        protected virtual IServerBrowserDialog CreateBrowserDialog()
        {
            return new BrowserDialog(this);
        }

        /// <summary>
        /// Add more context menu items.
        /// </summary>
        /// <param name="contextMenuStrip">Context menu where the items should be added.</param>
        protected virtual void AddContextMenuItems(ContextMenuStrip contextMenuStrip)
        {
            // Reached from the constructor when any item is counted but no Clear item is shown, so
            // derived classes that report items must override this.
            throw new NotImplementedException("Derived class should always implement AddContextMenuItems method.");
        }

        /// <summary>
        /// Gets called when a server item gets selected from the dialog.
        /// </summary>
        protected virtual void OnSelectedServerItemChanged()
        {
            if (SelectedServerItemChanged != null)
            {
                SelectedServerItemChanged(this, EventArgs.Empty);
            }
            // Menu state is refreshed after the handlers run, so handlers see the old enabled
            // state.
            EnableContextMenuItems();
        }

        /// <summary>
        /// Enable context menu itmes depending on the state of the control.
        /// Only the Clear item is checked by default.
        /// </summary>
        protected virtual void EnableContextMenuItems()
        {
            if (_clearToolStripMenuItem != null)
            {
                // Clear is only enabled while something is selected or pending.
                _clearToolStripMenuItem.Enabled = _selectedServerObject != null || _serverObjectToSelect != null;
            }
        }

        /// <summary>
        /// Get context menu item text for clear.
        /// </summary>
        protected virtual string GetClearContextMenuItemText()
        {
            return StringResources.ServerBrowser_Clear;
        }

        /// <summary>
        /// Called only when controller is not empty.
        /// Return true when Clear context menu item can be shown.
        /// </summary>
        /// <returns>True when Clear context menu item can be shown; otherwise, false.</returns>
        protected virtual bool CanShowClearContextMenuItem()
        {
            return false;
        }

        /// <summary>
        /// Calculates how many context menu items must be shown.
        /// </summary>
        /// <returns>Number of context menu items to be shown.</returns>
        protected virtual int GetNumberOfContextItems()
        {
            // The default counts only the Clear item, and CanShowClearContextMenuItem returns
            // false by default, so no menu is built unless a derived class overrides one of them.
            return ShowClearContextMenuItem ? 1 : 0;
        }

        /// <summary>
        /// Called when clear menu item has been clicked.
        /// </summary>
        protected virtual void _clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetSelectedServerObject(null);
            OnSelectedServerItemChanged();
        }
        #endregion

        #region private method
        /// <summary>
        /// Get browser dialog to be used with this control.
        /// Note that this can fail if server tries to logon and the user rejects it.
        /// </summary>
        private IServerBrowserDialog GetBrowserDialog(bool forceLogon)
        {
            // Remove dialog if it has been already closed.
            if (_dialog != null && _dialog.IsDisposed)
            {
                // A disposed dialog cannot be shown again, so it is dropped and a new one is
                // created below.
                _dialog = null;
            }

            // True when the whole dialog needs to be refreshed.
            bool refreshAll = false;

            // Create dialog if necessary.
            if (_dialog == null)
            {
                _dialog = CreateBrowserDialog();
                refreshAll = true;
            }

            // Recreate dialog if there are any errors.
            if (_dialog.HasErrors)
            {
                // A dialog with errors is reloaded instead of being shown with its stale state.
                refreshAll = true;
            }

            // Set TM server.
            if (_dialog.TranslationProviderServer != TranslationProviderServer)
            {
                _dialog.TranslationProviderServer = TranslationProviderServer;
                // A change of server makes all loaded data stale.
                refreshAll = true;
            }

            if (refreshAll)
            {
                // The reload runs only on creation, after errors or on a server change, which
                // keeps later clicks from querying the server again.
                _dialog.RefreshData();
            }
            return _dialog;
        }

        /// <summary>
        /// Updates the selected server object text box.
        /// </summary>
        private void UpdateSelectedServerObjectTextBox()
        {
            if (_selectedServerObjectTextBox != null)
            {
                if (_serverObjectToSelect != null)
                {
                    // A pending object is named even when no server is set.
                    _selectedServerObjectTextBox.Text = GetServerObjectName(_serverObjectToSelect);
                }
                else if (TranslationProviderServer != null)
                {
                    var selectedObject = GetSelectedServerObject();
                    if (selectedObject != null)
                    {
                        _selectedServerObjectTextBox.Text = GetServerObjectName(selectedObject);
                    }
                    else
                    {
                        _selectedServerObjectTextBox.Text = StringResources.TmServerBrowser_NoTemplate;
                    }
                }
                else
                {
                    _selectedServerObjectTextBox.Text = StringResources.TmServerBrowser_NoTemplate;
                }
            }
        }

        /// <summary>
        /// Add context menu for this control
        /// </summary>
        private void AddContextMenu()
        {
            // A count of zero hides the split part and builds no menu at all.
            int itemCount = GetNumberOfContextItems();
            if (itemCount == 0)
            {
                ShowSplit = false;
                return;
            }

            ShowSplit = true;

            _contextMenuStrip = new ContextMenuStrip();
            _contextMenuStrip.SuspendLayout();

            if (ShowClearContextMenuItem)
            {
                AddClearContextMenuItem(_contextMenuStrip);
            }

            // If controller is not empty it can show only the clear context menu item.
            if (!ShowClearContextMenuItem || itemCount > 1)
            {
                AddContextMenuItems(_contextMenuStrip);
            }

            _contextMenuStrip.Name = @"_contextMenuStrip";
            _contextMenuStrip.ShowImageMargin = false;
            _contextMenuStrip.ResumeLayout(false);

            // Items must be enabled only after the menu is attached and the Clear item exists.
            ContextMenuStrip = _contextMenuStrip;

            EnableContextMenuItems();
        }

        /// <summary>
        /// Create and add clear context menu item.
        /// </summary>
        private void AddClearContextMenuItem(ContextMenuStrip contextMenuStrip)
        {
            _clearToolStripMenuItem = new ToolStripMenuItem
            { Name = @"_clearTemplateToolStripMenuItem", Text = GetClearContextMenuItemText() };
            _clearToolStripMenuItem.Click += _clearToolStripMenuItem_Click;
            contextMenuStrip.Items.Add(_clearToolStripMenuItem);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TmServerBrowser));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
