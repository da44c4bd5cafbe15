/*
 * A fixed-border dialog that shows a list of filters with new, edit and delete buttons. The
 * constructor runs InitializeComponent, which builds each control, reads most of its layout, text
 * and accessibility settings from the form's resources, and wires each button's Click to its
 * handler.
 */
namespace Garletor.Platform.UI.DataListControl
{
	public class DataListFiltersDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// These controls stay null until InitializeComponent creates them.
		/// </summary>
		private ButtonPanel _buttonPanel;
		private System.Windows.Forms.ListBox _filtersListBox;
		private System.Windows.Forms.Label _filtersLabel;
		private System.Windows.Forms.Button _editButton;
		private System.Windows.Forms.Button _newButton;
		private System.Windows.Forms.Button _deleteButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public DataListFiltersDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Base disposal also releases the child controls added to Controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataListFiltersDialog));
			this._buttonPanel = new ButtonPanel();
			this._filtersListBox = new System.Windows.Forms.ListBox();
			this._filtersLabel = new System.Windows.Forms.Label();
			this._editButton = new System.Windows.Forms.Button();
			this._newButton = new System.Windows.Forms.Button();
			this._deleteButton = new System.Windows.Forms.Button();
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
			// 
			// _filtersListBox
			// 
			this._filtersListBox.AccessibleDescription = resources.GetString("_filtersListBox.AccessibleDescription");
			this._filtersListBox.AccessibleName = resources.GetString("_filtersListBox.AccessibleName");
			this._filtersListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_filtersListBox.Anchor")));
			this._filtersListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_filtersListBox.BackgroundImage")));
			this._filtersListBox.ColumnWidth = ((int)(resources.GetObject("_filtersListBox.ColumnWidth")));
			this._filtersListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_filtersListBox.Dock")));
			this._filtersListBox.Enabled = ((bool)(resources.GetObject("_filtersListBox.Enabled")));
			this._filtersListBox.Font = ((System.Drawing.Font)(resources.GetObject("_filtersListBox.Font")));
			this._filtersListBox.HorizontalExtent = ((int)(resources.GetObject("_filtersListBox.HorizontalExtent")));
			this._filtersListBox.HorizontalScrollbar = ((bool)(resources.GetObject("_filtersListBox.HorizontalScrollbar")));
			this._filtersListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_filtersListBox.ImeMode")));
			this._filtersListBox.IntegralHeight = ((bool)(resources.GetObject("_filtersListBox.IntegralHeight")));
			this._filtersListBox.ItemHeight = ((int)(resources.GetObject("_filtersListBox.ItemHeight")));
			this._filtersListBox.Location = ((System.Drawing.Point)(resources.GetObject("_filtersListBox.Location")));
			this._filtersListBox.Name = "_filtersListBox";
			this._filtersListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_filtersListBox.RightToLeft")));
			this._filtersListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("_filtersListBox.ScrollAlwaysVisible")));
			this._filtersListBox.Size = ((System.Drawing.Size)(resources.GetObject("_filtersListBox.Size")));
			this._filtersListBox.TabIndex = ((int)(resources.GetObject("_filtersListBox.TabIndex")));
			this._filtersListBox.Visible = ((bool)(resources.GetObject("_filtersListBox.Visible")));
			// 
			// _filtersLabel
			// 
			this._filtersLabel.AccessibleDescription = resources.GetString("_filtersLabel.AccessibleDescription");
			this._filtersLabel.AccessibleName = resources.GetString("_filtersLabel.AccessibleName");
			this._filtersLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_filtersLabel.Anchor")));
			this._filtersLabel.AutoSize = ((bool)(resources.GetObject("_filtersLabel.AutoSize")));
			this._filtersLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_filtersLabel.Dock")));
			this._filtersLabel.Enabled = ((bool)(resources.GetObject("_filtersLabel.Enabled")));
			this._filtersLabel.Font = ((System.Drawing.Font)(resources.GetObject("_filtersLabel.Font")));
			this._filtersLabel.Image = ((System.Drawing.Image)(resources.GetObject("_filtersLabel.Image")));
			this._filtersLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_filtersLabel.ImageAlign")));
			this._filtersLabel.ImageIndex = ((int)(resources.GetObject("_filtersLabel.ImageIndex")));
			this._filtersLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_filtersLabel.ImeMode")));
			this._filtersLabel.Location = ((System.Drawing.Point)(resources.GetObject("_filtersLabel.Location")));
			this._filtersLabel.Name = "_filtersLabel";
			this._filtersLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_filtersLabel.RightToLeft")));
			this._filtersLabel.Size = ((System.Drawing.Size)(resources.GetObject("_filtersLabel.Size")));
			this._filtersLabel.TabIndex = ((int)(resources.GetObject("_filtersLabel.TabIndex")));
			this._filtersLabel.Text = resources.GetString("_filtersLabel.Text");
			this._filtersLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_filtersLabel.TextAlign")));
			this._filtersLabel.Visible = ((bool)(resources.GetObject("_filtersLabel.Visible")));
			// 
			// _editButton
			// 
			this._editButton.AccessibleDescription = resources.GetString("_editButton.AccessibleDescription");
			this._editButton.AccessibleName = resources.GetString("_editButton.AccessibleName");
			this._editButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_editButton.Anchor")));
			this._editButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_editButton.BackgroundImage")));
			this._editButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_editButton.Dock")));
			this._editButton.Enabled = ((bool)(resources.GetObject("_editButton.Enabled")));
			this._editButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_editButton.FlatStyle")));
			this._editButton.Font = ((System.Drawing.Font)(resources.GetObject("_editButton.Font")));
			this._editButton.Image = ((System.Drawing.Image)(resources.GetObject("_editButton.Image")));
			this._editButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_editButton.ImageAlign")));
			this._editButton.ImageIndex = ((int)(resources.GetObject("_editButton.ImageIndex")));
			this._editButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_editButton.ImeMode")));
			this._editButton.Location = ((System.Drawing.Point)(resources.GetObject("_editButton.Location")));
			this._editButton.Name = "_editButton";
			this._editButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_editButton.RightToLeft")));
			this._editButton.Size = ((System.Drawing.Size)(resources.GetObject("_editButton.Size")));
			this._editButton.TabIndex = ((int)(resources.GetObject("_editButton.TabIndex")));
			this._editButton.Text = resources.GetString("_editButton.Text");
			this._editButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_editButton.TextAlign")));
			this._editButton.Visible = ((bool)(resources.GetObject("_editButton.Visible")));
			this._editButton.Click += new System.EventHandler(this._editButton_Click);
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
			// $this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._deleteButton,
																		  this._newButton,
																		  this._editButton,
																		  this._filtersLabel,
																		  this._filtersListBox,
																		  this._buttonPanel});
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
			this.Name = "DataListFiltersDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = true;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		#endregion

		private void _newButton_Click(object sender, System.EventArgs e)
		{
		
		}

		private void _editButton_Click(object sender, System.EventArgs e)
		{
		
		}

		private void _deleteButton_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
