/*
 * A WinForms list of verifier names with check boxes, under a description label.
 * SetEnabledSettings fills it from name/enabled pairs, and GetEnabledSettings reads the same pairs
 * back in list order, including any check box changes the user made.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
	/// <summary>
	/// Lists verifiers by name, each with a check box telling whether it is enabled.
	/// </summary>
	internal class GeneralVerificationSettingsPageControl : UserControl
	{
		protected Label label1;
		protected ListView lvwVerifiers;

		public GeneralVerificationSettingsPageControl()
		{
			label1 = new Label { Dock = DockStyle.Top, AutoSize = true, Text = StringResources.GeneralVerificationSettingsPage_Description };
			lvwVerifiers = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, CheckBoxes = true, FullRowSelect = true };
			lvwVerifiers.Columns.Add(StringResources.GeneralVerificationSettingsPage_Verifier);
			// The list view is added before the label because WinForms docks the last-added
			// control first. The label therefore takes the top, and the list fills the space below
			// it.
			Controls.Add(lvwVerifiers);
			Controls.Add(label1);
		}

		public virtual void SetEnabledSettings(List<Pair<string, bool>> items)
		{
			lvwVerifiers.Items.Clear();
			foreach (var item in items)
			{
				lvwVerifiers.Items.Add(new ListViewItem(item.First) { Checked = item.Second });
			}
			// Column widths follow the header text, not the verifier names.
			lvwVerifiers.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		public List<Pair<string, bool>> GetEnabledSettings()
		{
			return lvwVerifiers.Items.Cast<ListViewItem>().Select(item => new Pair<string, bool>(item.Text, item.Checked)).ToList();
		}
	}
}
