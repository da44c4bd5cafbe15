using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's details part: the file selected in the file list as rows of a detail and its value (name,
	/// folder, language, usage, file type, size, last change, local path, who has it checked out); for several files,
	/// their number and total size.
	/// </summary>
	internal class FileDetailsViewPartControl : UserControl, IInternalUIControl
	{
		private readonly ListView _details;
		private IProjectFile[] _files = new IProjectFile[0];

		/// <summary>
		/// The studio is the program's, whose window the part sits in.
		/// </summary>
		public FileDetailsViewPartControl(IStudio studio)
		{
			_details = new ListView { Name = "FileDetails", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
			_details.Columns.Add(string.Empty, 150);
			_details.Columns.Add(string.Empty, 400);
			Controls.Add(_details);
		}

		public ListView Details => _details;

		public IProjectFile[] Files
		{
			get { return _files; }
			set
			{
				_files = value ?? new IProjectFile[0];
				ShowDetails();
			}
		}

		private void ShowDetails()
		{
			_details.BeginUpdate();
			_details.Items.Clear();
			if (_files.Length == 1)
			{
				var file = _files[0];
				Add(StringResources.FileList_Name, file.Filename);
				Add(StringResources.FileList_Folder, file.PathInProject);
				Add(StringResources.FileDetails_Language, file.Language?.DisplayName);
				Add(StringResources.FileList_Usage, file.FileRole.ToString());
				Add(StringResources.FileDetails_FileType, file.FileTypeName);
				Add(StringResources.FileList_Size, file.Size.ToString("N0", CultureInfo.CurrentCulture));
				Add(StringResources.FileList_Modified, file.LastChanged == DateTime.MinValue ? string.Empty : file.LastChanged.ToLocalTime().ToString("g", CultureInfo.CurrentCulture));
				Add(StringResources.FileDetails_LocalFilePath, file.LocalFilePath);
				if (file.CheckedOut)
				{
					Add(StringResources.FileDetails_CheckedOutTo, file.CheckedOutTo?.ToString());
				}
			}
			else if (_files.Length > 1)
			{
				Add(StringResources.FileDetails_FilesSelected, _files.Length.ToString(CultureInfo.CurrentCulture));
				Add(StringResources.FileList_Size, _files.Sum(file => file.Size).ToString("N0", CultureInfo.CurrentCulture));
			}
			_details.EndUpdate();
		}

		private void Add(string detail, string value)
		{
			var item = new ListViewItem(detail);
			item.SubItems.Add(value ?? string.Empty);
			_details.Items.Add(item);
		}
	}
}
