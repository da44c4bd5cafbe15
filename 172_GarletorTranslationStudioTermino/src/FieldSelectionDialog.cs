/*
 * Dialog around the field-selection control, with select-all, deselect-all, OK and Cancel buttons.
 * Its Settings property passes straight through to the control, so reading it after the dialog
 * closes writes the tree back into the settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Terminology
{
	public class FieldSelectionDialog : Form
	{
		private IContainer components;
		private FieldSelection _FieldSelection;
		private TableLayoutPanel tableLayoutPanel1;
		private Button _btnCancel;
		private Button _btnOK;
		private Button cmdDeselectAll;
		private Button cmdSelectAll;

		public FieldSelectionDialog()
		{
			InitializeComponent();
		}

		public IHitListSettings Settings
		{
			get
			{
				return _FieldSelection.Settings;
			}

			set
			{
				_FieldSelection.Settings = value;
			}
		}

		/// <summary>
		/// F1 opens the field-selection help topic and marks the event handled before the base
		/// handler runs.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			Services.GlobalServices.HelpService.ShowContextHelp(Constants.HitListSettingsFields_Dialog);
			hevent.Handled = true;
			base.OnHelpRequested(hevent);
		}

		private void cmdSelectAll_Click(object sender, EventArgs e)
		{
			_FieldSelection.SelectAll();
		}

		private void cmdDeselectAll_Click(object sender, EventArgs e)
		{
			_FieldSelection.DeselectAll();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FieldSelectionDialog));
			tableLayoutPanel1 = new TableLayoutPanel();
			_FieldSelection = new FieldSelection();
			_btnCancel = new Button();
			_btnOK = new Button();
			cmdDeselectAll = new Button();
			cmdSelectAll = new Button();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(_FieldSelection, 0, 0);
			tableLayoutPanel1.Controls.Add(_btnCancel, 3, 1);
			tableLayoutPanel1.Controls.Add(_btnOK, 2, 1);
			tableLayoutPanel1.Controls.Add(cmdDeselectAll, 1, 1);
			tableLayoutPanel1.Controls.Add(cmdSelectAll, 0, 1);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _FieldSelection
			// 
			resources.ApplyResources(_FieldSelection, "_FieldSelection");
			tableLayoutPanel1.SetColumnSpan(_FieldSelection, 4);
			_FieldSelection.Name = "_FieldSelection";
			// 
			// _btnCancel
			// 
			resources.ApplyResources(_btnCancel, "_btnCancel");
			_btnCancel.DialogResult = DialogResult.Cancel;
			_btnCancel.Name = "_btnCancel";
			_btnCancel.UseVisualStyleBackColor = true;
			// 
			// _btnOK
			// 
			resources.ApplyResources(_btnOK, "_btnOK");
			_btnOK.DialogResult = DialogResult.OK;
			_btnOK.Name = "_btnOK";
			_btnOK.UseVisualStyleBackColor = true;
			// 
			// cmdDeselectAll
			// 
			resources.ApplyResources(cmdDeselectAll, "cmdDeselectAll");
			cmdDeselectAll.Name = "cmdDeselectAll";
			cmdDeselectAll.UseVisualStyleBackColor = true;
			cmdDeselectAll.Click += new EventHandler(cmdDeselectAll_Click);
			// 
			// cmdSelectAll
			// 
			resources.ApplyResources(cmdSelectAll, "cmdSelectAll");
			cmdSelectAll.Name = "cmdSelectAll";
			cmdSelectAll.UseVisualStyleBackColor = true;
			cmdSelectAll.Click += new EventHandler(cmdSelectAll_Click);
			// 
			// FieldSelectionDialog
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			MinimizeBox = false;
			Name = "FieldSelectionDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			tableLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
