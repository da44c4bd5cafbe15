/*
 * Builds a fixed-size modal form that asks for a target folder and a report format, and hands both
 * to the caller once OK passes its checks. The caller sets Reports before showing it so the format
 * list is filled; after DialogResult.OK it reads TargetLocation and SelectedReportFormat.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
	/// <summary>
	/// Asks where to save several reports (a folder) and in which of the formats they all have.
	/// </summary>
	internal class SaveReportsAsDialog : Form
	{
		private readonly IMessageService _messageService;
		private readonly TextBox _folder;
		private readonly ComboBox _formats;

		public SaveReportsAsDialog(IMessageService messageService)
		{
			_messageService = messageService;
			Text = StringResources.ReportsView_SaveReportsAsDialog_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(460, 120);
			var folderLabel = new Label { Text = StringResources.SaveReportsAsDialog_Folder, Left = 10, Top = 14, Width = 90 };
			_folder = new TextBox { Name = "Folder", Left = 100, Top = 10, Width = 260 };
			var browse = new Button { Text = StringResources.SaveReportsAsDialog_Browse, Left = 370, Top = 9, Width = 80 };
			browse.Click += (sender, e) =>
			{
				// The folder browser starts at whatever path is already typed, and a cancelled
				// browse leaves the text as it was.
				using (var dialog = new FolderBrowserDialog { SelectedPath = _folder.Text })
				{
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						_folder.Text = dialog.SelectedPath;
					}
				}
			};
			var formatLabel = new Label { Text = StringResources.SaveReportsAsDialog_Format, Left = 10, Top = 48, Width = 90 };
			_formats = new ComboBox { Name = "Formats", Left = 100, Top = 44, Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
			// The OK button has no DialogResult of its own, so the form closes only when Ok_Click
			// sets one after its checks; Cancel closes at once.
			var ok = new Button { Text = StringResources.SaveReportsAsDialog_OK, Left = 290, Top = 84, Width = 75 };
			ok.Click += Ok_Click;
			var cancel = new Button { Text = StringResources.SaveReportsAsDialog_Cancel, Left = 375, Top = 84, Width = 75, DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { folderLabel, _folder, browse, formatLabel, _formats, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// The reports to save: the formats offered are those every one of them has (by name).
		/// </summary>
		public IReport[] Reports
		{
			set
			{
				_formats.Items.Clear();
				// Expects at least one report. A format of the first report is kept, in that
				// report's order, when every report has a format of the same name: PDF, HTML, XLSX
				// against PDF, XLSX gives PDF, XLSX.
				_formats.Items.AddRange(value[0].AvailableFormats
					.Where(format => value.All(report => report.AvailableFormats.Any(other => other.Name == format.Name))).ToArray());
				if (_formats.Items.Count > 0)
				{
					_formats.SelectedIndex = 0;
				}
			}
		}

		public string TargetLocation => _folder.Text;

		/// <summary>
		/// Null when the reports share no format or none is picked, which Ok_Click treats as
		/// missing.
		/// </summary>
		public ReportFormat SelectedReportFormat => _formats.SelectedItem as ReportFormat;

		/// <summary>
		/// Closes only with a folder and a format picked.
		/// </summary>
		private void Ok_Click(object sender, EventArgs e)
		{
			// Blank or whitespace text, any invalid path character, or no format keeps the dialog
			// open with a warning; whether the folder exists is not checked.
			if (_folder.Text.Trim().Length == 0 || _folder.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || SelectedReportFormat == null)
			{
				_messageService.ShowWarning(StringResources.SaveReportsAsDialog_PickFolderAndFormat);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
