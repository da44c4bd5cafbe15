/*
 * Dialog that hosts the column chooser above a button panel, in one of two modes. New mode clears
 * the selection and lets the user type a view name. Edit mode shows the active view's name and, on
 * OK, applies the choices to the target list. A failed validation on OK sets DialogResult to None
 * so the dialog stays open. In New mode nothing is applied here, and CreateUIState builds the new
 * view from the chooser.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for DataListCustomizeDialog.
	/// </summary>
	public class DataListCustomizeDialog : System.Windows.Forms.Form
	{
		private DataListColumnChooser _columnChooser;
		private ButtonPanel _buttonPanel;
		private DataListCustomizeDialogMode _mode = DataListCustomizeDialogMode.Edit;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DataListCustomizeDialog()
		{
			// This call is required by the Windows.Forms Designer.
			AutoScaleMode = AutoScaleMode.Dpi;
			InitializeComponent();

			Init();
		}

		private void Init()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			// The title is either the new-view text, or the customize text with the active view's
			// name formatted in.
			Text = _mode == DataListCustomizeDialogMode.New 
				   ? ResourceHelper.GetString( typeof(DataListCustomizeDialog), "DataListCustomizeDialog.NewView.Text" )
				   : string.Format( ResourceHelper.GetString( typeof(DataListCustomizeDialog), "DataListCustomizeDialog.CustomizeView.Text" ), _columnChooser.DataList.GetUIStateCollection().GetActiveStateObject().Name );

			base.OnLoad (e);

			// Clearing depends on the chooser's ArrayLists, which the chooser creates in its own
			// OnLoad once DataList is set.
			if (_mode == DataListCustomizeDialogMode.New)
			{
				_columnChooser.ClearSelectedColumns();
			}
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// Both modes show the same help topic and mark the request handled.
			if (this.Mode == DataListCustomizeDialogMode.New)
			{
                Garletor.MultiTerm.Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp(Garletor.MultiTerm.Desktop.Platform.HelpID_Desktop.New_Layout);
				hevent.Handled = true;
			}
			else
			{
                Garletor.MultiTerm.Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp(Garletor.MultiTerm.Desktop.Platform.HelpID_Desktop.New_Layout);
				hevent.Handled = true;
			}

			base.OnHelpRequested(hevent);
		}

		/// <summary>
		/// Setting the mode also makes the view name editable only in New mode.
		/// </summary>
		public DataListCustomizeDialogMode Mode
		{
			get { return _mode; }
			set 
			{
				_mode = value;
				_columnChooser.CanEditName = _mode == DataListCustomizeDialogMode.New;
			}
		}

		public DataList DataList
		{
			get { return _columnChooser.DataList; }
			set { _columnChooser.DataList = value; }
		}

		public DataList.UIState CreateUIState(string id)
		{
			return _columnChooser.CreateUIState( id );
		}

		private void ApplyChanges()
		{
			_columnChooser.ApplyChanges();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.MultiTerm.Desktop.Common.DataListCustomizeDialog));
			this._columnChooser = new Garletor.MultiTerm.Desktop.Common.DataListColumnChooser();
			this._buttonPanel = new Garletor.MultiTerm.Desktop.Common.ButtonPanel();
			this.SuspendLayout();
			// 
			// _columnChooser
			// 
			resources.ApplyResources(this._columnChooser, "_columnChooser");
			this._columnChooser.CanEditName = true;
			this._columnChooser.DataList = null;
			this._columnChooser.Name = "_columnChooser";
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
			this._buttonPanel.ButtonClicked += new Garletor.MultiTerm.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._columnChooser);
			this.Controls.Add(this._buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DataListCustomizeDialog";
			this.Load += new System.EventHandler(this.DataListCustomizeDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void _buttonPanel_ButtonClicked(System.Windows.Forms.Button sender, Garletor.MultiTerm.Desktop.Platform.Buttons buttonType)
		{
            if (buttonType == Garletor.MultiTerm.Desktop.Platform.Buttons.OK)
			{
				if (!_columnChooser.ValidateInput())
				{
					// None keeps the form open so the user can correct the input.
					this.DialogResult = DialogResult.None;
					return;
				}

				// Only Edit mode changes the target list.
				if (_mode == DataListCustomizeDialogMode.Edit)
				{
					ApplyChanges();
				}
			}
		}

		private void DataListCustomizeDialog_Load(object sender, EventArgs e)
		{
		
		}
	}
}
