/*
 * Lets the user manage a data list's saved views, which are UIState objects. OnLoad copies the
 * current states into a list box. New, Customize and Delete change only the list box, using
 * DataListCustomizeDialog to build states. Only when the button panel reports OK does
 * UpdateUIStateCollection rewrite the shared collection from the list box, so any other way of
 * closing leaves the collection unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Platform.UI.DataListControl;

/// <summary>
/// Summary description for DataListViewsDialog.
/// </summary>
public partial class DataListViewsDialog : Form
{
	private ButtonPanel _buttonPanel;
	private ListBox _viewsListBox;
	private Button _newButton;
	private Button _customizeButton;
	private Button _deleteButton;
	private Label _viewsLabel;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private readonly Container components = null;

	public DataListViewsDialog()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

	protected override void OnLoad(EventArgs e)
	{
		DataList.UIStateCollection uiStates = DataList.GetUIStateCollection();

		//
		// Add all UIStates to the listbox
		//
		foreach (DataList.UIState uistate in uiStates.UIStates)
		{
			// The list box holds the UIState objects themselves, which UpdateUIStateCollection and
			// the customize handler later cast back.
			_viewsListBox.Items.Add(uistate);
		}

		// Filling the list before base.OnLoad means any Load event handlers already see every
		// state.
		base.OnLoad(e);
	}

	protected override void OnHelpRequested(HelpEventArgs hevent)
	{
		Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp(
			Desktop.Platform.HelpID_Desktop.TODO_HELP_TOPIC_THIS(this));

		hevent.Handled = true;

		base.OnHelpRequested(hevent);
	}

	private void UpdateButtons()
	{
		// Customize edits the state at SelectedIndex, so it needs exactly one selection, while
		// Delete only needs some selection.
		_customizeButton.Enabled = _viewsListBox.SelectedItems.Count == 1;
		_deleteButton.Enabled = _viewsListBox.SelectedItems.Count > 0;
	}

	/// <summary>
	/// Replaces the collection's states with the list box items in display order, then reactivates
	/// the previously active state if its Id is still present.
	/// </summary>
	private void UpdateUIStateCollection()
	{
		//
		// Get the UIState collection
		//
		DataList.UIStateCollection uiStateCollection =
			DataList.GetUIStateCollection();

		//
		// Save the ActiveStateId, we will need this later
		//
		string activeStateId = uiStateCollection.ActiveStateId;

		//
		// Clear the UIStates collection
		//
		uiStateCollection.UIStates.Clear();

		//
		// Add the UIStates from the listbox
		//
		bool hasActiveState = false;
		foreach (object currentItem in _viewsListBox.Items)
		{
			DataList.UIState uiState = (DataList.UIState)currentItem;

			//
			// Add the UIState
			//
			uiStateCollection.Add(uiState);

			if (uiState.Id == activeStateId)
			{
				hasActiveState = true;
			}
		}

		// For example, with states A, B, C and B active, deleting B leaves no match, so A becomes
		// active; UIStates[0] exists because the OK handler refuses an empty list.
		if (hasActiveState)
		{
			//
			// Recreate the active state
			//
			uiStateCollection.SetActiveState(DataList, activeStateId, false);
		}
		else
		{
			//
			// Recreate a new state. It's to late to try to back track now.
			// We have a different amount of UIStates now, than before.
			// Hence we can't just undo the changes.
			//
			uiStateCollection.SetActiveState(DataList, uiStateCollection.UIStates[0].Id, false);
		}
	}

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

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataListViewsDialog));
		this._buttonPanel = new Garletor.Platform.UI.ButtonPanel();
		this._viewsListBox = new System.Windows.Forms.ListBox();
		this._newButton = new System.Windows.Forms.Button();
		this._customizeButton = new System.Windows.Forms.Button();
		this._deleteButton = new System.Windows.Forms.Button();
		this._viewsLabel = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// _buttonPanel
		// 
		this._buttonPanel.AccessibleDescription = resources.GetString("_buttonPanel.AccessibleDescription");
		this._buttonPanel.AccessibleName = resources.GetString("_buttonPanel.AccessibleName");
		this._buttonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_buttonPanel.Anchor")));
		this._buttonPanel.AutoScroll = ((bool)(resources.GetObject("_buttonPanel.AutoScroll")));
		this._buttonPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_buttonPanel.AutoScrollMargin")));
		this._buttonPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_buttonPanel.AutoScrollMinSize")));
		this._buttonPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_buttonPanel.BackgroundImage")));
		this._buttonPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_buttonPanel.Dock")));
		this._buttonPanel.Enabled = ((bool)(resources.GetObject("_buttonPanel.Enabled")));
		this._buttonPanel.Font = ((System.Drawing.Font)(resources.GetObject("_buttonPanel.Font")));
		this._buttonPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_buttonPanel.ImeMode")));
		this._buttonPanel.Location = ((System.Drawing.Point)(resources.GetObject("_buttonPanel.Location")));
		this._buttonPanel.Name = "_buttonPanel";
		this._buttonPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_buttonPanel.RightToLeft")));
		this._buttonPanel.Size = ((System.Drawing.Size)(resources.GetObject("_buttonPanel.Size")));
		this._buttonPanel.TabIndex = ((int)(resources.GetObject("_buttonPanel.TabIndex")));
		this._buttonPanel.Visible = ((bool)(resources.GetObject("_buttonPanel.Visible")));
		this._buttonPanel.ButtonClicked += new Garletor.Platform.Interfaces.UI.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);

		// 
		// _viewsListBox
		// 
		this._viewsListBox.AccessibleDescription = resources.GetString("_viewsListBox.AccessibleDescription");
		this._viewsListBox.AccessibleName = resources.GetString("_viewsListBox.AccessibleName");
		this._viewsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_viewsListBox.Anchor")));
		this._viewsListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_viewsListBox.BackgroundImage")));
		this._viewsListBox.ColumnWidth = ((int)(resources.GetObject("_viewsListBox.ColumnWidth")));
		this._viewsListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_viewsListBox.Dock")));
		this._viewsListBox.Enabled = ((bool)(resources.GetObject("_viewsListBox.Enabled")));
		this._viewsListBox.Font = ((System.Drawing.Font)(resources.GetObject("_viewsListBox.Font")));
		this._viewsListBox.HorizontalExtent = ((int)(resources.GetObject("_viewsListBox.HorizontalExtent")));
		this._viewsListBox.HorizontalScrollbar = ((bool)(resources.GetObject("_viewsListBox.HorizontalScrollbar")));
		this._viewsListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_viewsListBox.ImeMode")));
		this._viewsListBox.IntegralHeight = ((bool)(resources.GetObject("_viewsListBox.IntegralHeight")));
		this._viewsListBox.ItemHeight = ((int)(resources.GetObject("_viewsListBox.ItemHeight")));
		this._viewsListBox.Location = ((System.Drawing.Point)(resources.GetObject("_viewsListBox.Location")));
		this._viewsListBox.Name = "_viewsListBox";
		this._viewsListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_viewsListBox.RightToLeft")));
		this._viewsListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("_viewsListBox.ScrollAlwaysVisible")));
		this._viewsListBox.Size = ((System.Drawing.Size)(resources.GetObject("_viewsListBox.Size")));
		this._viewsListBox.TabIndex = ((int)(resources.GetObject("_viewsListBox.TabIndex")));
		this._viewsListBox.Visible = ((bool)(resources.GetObject("_viewsListBox.Visible")));
		this._viewsListBox.SelectedIndexChanged += new System.EventHandler(this._viewsListBox_SelectedIndexChanged);

		// 
		// _newButton
		// 
		this._newButton.AccessibleDescription = resources.GetString("_newButton.AccessibleDescription");
		this._newButton.AccessibleName = resources.GetString("_newButton.AccessibleName");
		this._newButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_newButton.Anchor")));
		this._newButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_newButton.BackgroundImage")));
		this._newButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_newButton.Dock")));
		this._newButton.Enabled = ((bool)(resources.GetObject("_newButton.Enabled")));
		this._newButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_newButton.FlatStyle")));
		this._newButton.Font = ((System.Drawing.Font)(resources.GetObject("_newButton.Font")));
		this._newButton.Image = ((System.Drawing.Image)(resources.GetObject("_newButton.Image")));
		this._newButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_newButton.ImageAlign")));
		this._newButton.ImageIndex = ((int)(resources.GetObject("_newButton.ImageIndex")));
		this._newButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_newButton.ImeMode")));
		this._newButton.Location = ((System.Drawing.Point)(resources.GetObject("_newButton.Location")));
		this._newButton.Name = "_newButton";
		this._newButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_newButton.RightToLeft")));
		this._newButton.Size = ((System.Drawing.Size)(resources.GetObject("_newButton.Size")));
		this._newButton.TabIndex = ((int)(resources.GetObject("_newButton.TabIndex")));
		this._newButton.Text = resources.GetString("_newButton.Text");
		this._newButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_newButton.TextAlign")));
		this._newButton.Visible = ((bool)(resources.GetObject("_newButton.Visible")));
		this._newButton.Click += new System.EventHandler(this._newButton_Click);

		// 
		// _customizeButton
		// 
		this._customizeButton.AccessibleDescription = resources.GetString("_customizeButton.AccessibleDescription");
		this._customizeButton.AccessibleName = resources.GetString("_customizeButton.AccessibleName");
		this._customizeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_customizeButton.Anchor")));
		this._customizeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_customizeButton.BackgroundImage")));
		this._customizeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_customizeButton.Dock")));
		this._customizeButton.Enabled = ((bool)(resources.GetObject("_customizeButton.Enabled")));
		this._customizeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_customizeButton.FlatStyle")));
		this._customizeButton.Font = ((System.Drawing.Font)(resources.GetObject("_customizeButton.Font")));
		this._customizeButton.Image = ((System.Drawing.Image)(resources.GetObject("_customizeButton.Image")));
		this._customizeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_customizeButton.ImageAlign")));
		this._customizeButton.ImageIndex = ((int)(resources.GetObject("_customizeButton.ImageIndex")));
		this._customizeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_customizeButton.ImeMode")));
		this._customizeButton.Location = ((System.Drawing.Point)(resources.GetObject("_customizeButton.Location")));
		this._customizeButton.Name = "_customizeButton";
		this._customizeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_customizeButton.RightToLeft")));
		this._customizeButton.Size = ((System.Drawing.Size)(resources.GetObject("_customizeButton.Size")));
		this._customizeButton.TabIndex = ((int)(resources.GetObject("_customizeButton.TabIndex")));
		this._customizeButton.Text = resources.GetString("_customizeButton.Text");
		this._customizeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_customizeButton.TextAlign")));
		this._customizeButton.Visible = ((bool)(resources.GetObject("_customizeButton.Visible")));
		this._customizeButton.Click += new System.EventHandler(this._customizeButton_Click);

		// 
		// _deleteButton
		// 
		this._deleteButton.AccessibleDescription = resources.GetString("_deleteButton.AccessibleDescription");
		this._deleteButton.AccessibleName = resources.GetString("_deleteButton.AccessibleName");
		this._deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_deleteButton.Anchor")));
		this._deleteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_deleteButton.BackgroundImage")));
		this._deleteButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_deleteButton.Dock")));
		this._deleteButton.Enabled = ((bool)(resources.GetObject("_deleteButton.Enabled")));
		this._deleteButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_deleteButton.FlatStyle")));
		this._deleteButton.Font = ((System.Drawing.Font)(resources.GetObject("_deleteButton.Font")));
		this._deleteButton.Image = ((System.Drawing.Image)(resources.GetObject("_deleteButton.Image")));
		this._deleteButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_deleteButton.ImageAlign")));
		this._deleteButton.ImageIndex = ((int)(resources.GetObject("_deleteButton.ImageIndex")));
		this._deleteButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_deleteButton.ImeMode")));
		this._deleteButton.Location = ((System.Drawing.Point)(resources.GetObject("_deleteButton.Location")));
		this._deleteButton.Name = "_deleteButton";
		this._deleteButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_deleteButton.RightToLeft")));
		this._deleteButton.Size = ((System.Drawing.Size)(resources.GetObject("_deleteButton.Size")));
		this._deleteButton.TabIndex = ((int)(resources.GetObject("_deleteButton.TabIndex")));
		this._deleteButton.Text = resources.GetString("_deleteButton.Text");
		this._deleteButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_deleteButton.TextAlign")));
		this._deleteButton.Visible = ((bool)(resources.GetObject("_deleteButton.Visible")));
		this._deleteButton.Click += new System.EventHandler(this._deleteButton_Click);

		// 
		// _viewsLabel
		// 
		this._viewsLabel.AccessibleDescription = resources.GetString("_viewsLabel.AccessibleDescription");
		this._viewsLabel.AccessibleName = resources.GetString("_viewsLabel.AccessibleName");
		this._viewsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_viewsLabel.Anchor")));
		this._viewsLabel.AutoSize = ((bool)(resources.GetObject("_viewsLabel.AutoSize")));
		this._viewsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_viewsLabel.Dock")));
		this._viewsLabel.Enabled = ((bool)(resources.GetObject("_viewsLabel.Enabled")));
		this._viewsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_viewsLabel.Font")));
		this._viewsLabel.Image = ((System.Drawing.Image)(resources.GetObject("_viewsLabel.Image")));
		this._viewsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_viewsLabel.ImageAlign")));
		this._viewsLabel.ImageIndex = ((int)(resources.GetObject("_viewsLabel.ImageIndex")));
		this._viewsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_viewsLabel.ImeMode")));
		this._viewsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_viewsLabel.Location")));
		this._viewsLabel.Name = "_viewsLabel";
		this._viewsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_viewsLabel.RightToLeft")));
		this._viewsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_viewsLabel.Size")));
		this._viewsLabel.TabIndex = ((int)(resources.GetObject("_viewsLabel.TabIndex")));
		this._viewsLabel.Text = resources.GetString("_viewsLabel.Text");
		this._viewsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_viewsLabel.TextAlign")));
		this._viewsLabel.Visible = ((bool)(resources.GetObject("_viewsLabel.Visible")));

		// 
		// DataListViewsDialog
		// 
		this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		this.AccessibleName = resources.GetString("$this.AccessibleName");
		this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
		this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
		this.Controls.Add(this._viewsLabel);
		this.Controls.Add(this._deleteButton);
		this.Controls.Add(this._customizeButton);
		this.Controls.Add(this._newButton);
		this.Controls.Add(this._viewsListBox);
		this.Controls.Add(this._buttonPanel);
		this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		this.MaximizeBox = false;
		this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
		this.MinimizeBox = false;
		this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
		this.Name = "DataListViewsDialog";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		this.ShowInTaskbar = true;
		this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
		this.Text = resources.GetString("$this.Text");
		this.ResumeLayout(false);
	}
	#endregion

	private void _buttonPanel_ButtonClicked(Button sender, Garletor.Platform.Interfaces.UI.Buttons buttonType)
	{
		//
		// Rebuild the UIStates
		//
		if (buttonType == Garletor.Platform.Interfaces.UI.Buttons.OK)
		{
			// An empty list is refused before UpdateUIStateCollection runs, so the collection
			// keeps its old states.
			if (_viewsListBox.Items.Count == 0)
			{
				Desktop.Platform.Services.GlobalServices.MessageService.ShowError(
					StringResources.DataListViewsDialogError_AtLeastOneViewNeeded);
				DialogResult = DialogResult.No;
				return;
			}
			UpdateUIStateCollection();
		}
	}

	private void _newButton_Click(object sender, EventArgs e)
	{
		using (DataListCustomizeDialog dlg = new DataListCustomizeDialog())
		{
			dlg.DataList = DataList;
			dlg.Mode = DataListCustomizeDialogMode.New;

			// The new state gets a fresh Guid Id, so it cannot match the saved active Id when the
			// collection is rebuilt.
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				//
				// Create the new UIState and add it to the listbox
				//
				DataList.UIState uiState = dlg.CreateUIState(Guid.NewGuid().ToString());
				_viewsListBox.Items.Add(uiState);
			}
		}
	}

	private void _customizeButton_Click(object sender, EventArgs e)
	{
		using (DataListCustomizeDialog dlg = new DataListCustomizeDialog())
		{
			dlg.DataList = DataList;
			dlg.Mode = DataListCustomizeDialogMode.Edit;

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// Reusing the existing Id keeps an edited active state active after the rebuild on
				// OK.
				int idx = _viewsListBox.SelectedIndex;

				//
				// Create the new UIState, using the id of the existing UIState
				//
				DataList.UIState uiState = dlg.
					CreateUIState(((DataList.UIState)_viewsListBox.Items[idx]).Id);

				//
				// Update the listbox
				//
				_viewsListBox.Items[idx] = uiState;
			}
		}
	}

	private void _deleteButton_Click(object sender, EventArgs e)
	{
		int idx = _viewsListBox.SelectedIndex;
		// Removes only the item at SelectedIndex, even when several items are selected.
		_viewsListBox.Items.RemoveAt(idx);
	}

	private void _viewsListBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		UpdateButtons();
	}
}
