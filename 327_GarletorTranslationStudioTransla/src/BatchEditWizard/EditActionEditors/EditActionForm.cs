/*
 * The base dialog of the edit action forms: a two-column table for labels and inputs above a row
 * holding OK and Cancel. Derived forms add rows with AddRow in their constructors and implement
 * EditAction and ValidateInput. Cancel closes the dialog through its preset DialogResult, while OK
 * sets the result itself only after validation.
 */
using System;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
	/// <summary>
	/// The dialog the plain edit action forms share: their fields in a table, OK (which keeps the dialog open while
	/// the input is wrong) and Cancel.
	/// </summary>
	internal abstract class EditActionForm : Form, IEditActionForm
	{
		protected EditActionForm(string title)
		{
			Text = title;
			Width = 460;
			Height = 260;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			ShowInTaskbar = false;
			Table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
			Table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			var okButton = new Button { Text = StringResources.EditActionForm_OK };
			var cancelButton = new Button { Text = StringResources.EditActionForm_Cancel, DialogResult = DialogResult.Cancel };
			okButton.Click += OkButton_Click;
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			// In a right-to-left flow the first control added sits rightmost, so Cancel ends up to
			// the right of OK.
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			Controls.Add(Table);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public abstract EditAction EditAction { get; set; }

		public Form Form => this;

		protected TableLayoutPanel Table { get; }

		/// <summary>True when what the dialog shows makes an action.</summary>
		protected abstract bool ValidateInput();

		protected void AddRow(string label, Control control)
		{
			// RowCount is read and then incremented, so rows fill 0, 1, 2 in the order AddRow is
			// called.
			int row = Table.RowCount++;
			// A null label lets the control span both columns, as for check boxes that carry their
			// own text.
			if (label == null)
			{
				Table.Controls.Add(control, 0, row);
				Table.SetColumnSpan(control, 2);
				return;
			}
			Table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			control.Dock = DockStyle.Fill;
			Table.Controls.Add(control, 1, row);
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			if (ValidateInput())
			{
				// Setting DialogResult on a modal form closes it; when validation fails it is left
				// unset.
				DialogResult = DialogResult.OK;
			}
		}
	}
}
