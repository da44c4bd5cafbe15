/*
 * A dialog that collects one style name and hands it to the caller's callback, keeping the dialog
 * open when the callback rejects the name.
 */
using System.Windows.Forms;
using System;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI
{
	public partial class AddEditNonTranslatableStyleForm : Form
	{
		private readonly Func<string, bool> _addNonTranslatableStyle;

		public AddEditNonTranslatableStyleForm(Func<string, bool> addNonTranslatableStyle, string name = null)
		{
			_addNonTranslatableStyle = addNonTranslatableStyle;
			InitializeComponent();
			tbStyleName.Select();
			if (name == null) return;
			tbStyleName.Text = name;
		}

		private void tbStyleName_TextChanged(object sender, EventArgs e)
		{
			var tb = sender as TextBox;
			if (tb == null) return;
			// The OK button is enabled only when the name has a non-whitespace character, so "  "
			// is refused.
			btnOk.Enabled = tb.Text.Trim().Length > 0;

		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// OK already carries DialogResult.OK, so setting None here cancels the close and keeps
			// the dialog open for correction.
			if (!_addNonTranslatableStyle(tbStyleName.Text))
			{
				this.DialogResult = DialogResult.None;
			}
		}
	}
}
