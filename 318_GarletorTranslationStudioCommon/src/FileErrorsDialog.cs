using System.IO;
using System.Windows.Forms;
using Garletor.TranslationStudio.Common.BatchProcessing;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Lists the files that could not be added, mapped or removed: the message above the list says what
	/// happened, and each row gives a file's name, folder, reason and severity.
	/// </summary>
	public class FileErrorsDialog : Form
	{
		private readonly Label _errorMessageLabel;
		private readonly ListView _fileErrorsListView;
		private FileError[] _fileErrors = new FileError[0];

		public FileErrorsDialog()
		{
			_errorMessageLabel = new Label
			{
				Dock = DockStyle.Top,
				AutoSize = false,
				Height = 40,
				Padding = new Padding(6)
			};

			_fileErrorsListView = new ListView
			{
				Dock = DockStyle.Fill,
				View = View.Details,
				FullRowSelect = true,
				HeaderStyle = ColumnHeaderStyle.Nonclickable
			};
			_fileErrorsListView.Columns.Add(StringResources.FileErrorsDialog_Columns_FileName, 160);
			_fileErrorsListView.Columns.Add(StringResources.FileErrorsDialog_Columns_Folder, 200);
			_fileErrorsListView.Columns.Add(StringResources.FileErrorsDialog_Columns_Message, 260);
			_fileErrorsListView.Columns.Add(StringResources.FileErrorsDialog_Columns_Severity, 80);

			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(6) };
			buttonPanel.Controls.Add(okButton);

			Controls.Add(_fileErrorsListView);
			Controls.Add(_errorMessageLabel);
			Controls.Add(buttonPanel);

			AcceptButton = okButton;
			CancelButton = okButton;
			ClientSize = new System.Drawing.Size(720, 320);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// The dialog's caption.
		/// </summary>
		public string Title
		{
			get => Text;
			set => Text = value;
		}

		/// <summary>
		/// The text above the list.
		/// </summary>
		public string ErrorMessage
		{
			get => _errorMessageLabel.Text;
			set => _errorMessageLabel.Text = value;
		}

		/// <summary>
		/// The files listed, one row each.
		/// </summary>
		public FileError[] FileErrors
		{
			get => _fileErrors;
			set
			{
				_fileErrors = value ?? new FileError[0];
				_fileErrorsListView.Items.Clear();
				foreach (var fileError in _fileErrors)
				{
					_fileErrorsListView.Items.Add(new ListViewItem(new[]
					{
						Path.GetFileName(fileError.FilePath ?? string.Empty),
						Path.GetDirectoryName(fileError.FilePath ?? string.Empty) ?? string.Empty,
						fileError.ErrorMessage ?? string.Empty,
						fileError.Severity.ToString()
					}));
				}
			}
		}
	}
}
