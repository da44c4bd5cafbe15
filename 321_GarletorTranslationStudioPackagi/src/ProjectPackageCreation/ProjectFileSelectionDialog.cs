using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
	/// <summary>
	/// Lets the user pick files of a project: each of the project's files is listed with its language and folder, none
	/// checked at first; OK gives the checked ones.
	/// </summary>
	public class ProjectFileSelectionDialog : Form
	{
		private readonly CheckedListBox _files;
		private IProject _project;

		public ProjectFileSelectionDialog()
		{
			Text = StringResources.ProjectFileSelectionDialog_Title;
			Size = new Size(600, 450);
			StartPosition = FormStartPosition.CenterParent;
			_files = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
			var cancel = new Button { Text = StringResources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
			var ok = new Button { Text = StringResources.Dialog_OK, DialogResult = DialogResult.OK };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			Controls.Add(_files);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public IProject Project
		{
			get => _project;
			set
			{
				_project = value;
				_files.Items.Clear();
				foreach (var file in _project?.GetProjectFiles(projectFile => true) ?? new IProjectFile[0])
				{
					_files.Items.Add(new FileEntry(file));
				}
			}
		}

		/// <summary>The files checked in the list.</summary>
		public IEnumerable<IProjectFile> SelectedFiles => _files.CheckedItems.Cast<FileEntry>().Select(entry => entry.File).ToList();

		/// <summary>Checks or clears a file in the list.</summary>
		public void SetSelected(IProjectFile file, bool selected)
		{
			for (var i = 0; i < _files.Items.Count; i++)
			{
				if (((FileEntry)_files.Items[i]).File == file)
				{
					_files.SetItemChecked(i, selected);
				}
			}
		}

		private class FileEntry
		{
			public FileEntry(IProjectFile file)
			{
				File = file;
			}

			public IProjectFile File { get; }

			public override string ToString()
			{
				var language = (File as ILanguageFile)?.Language?.DisplayName;
				return string.IsNullOrEmpty(language) ? File.PathInProject + File.Filename : $"{File.PathInProject}{File.Filename} ({language})";
			}
		}
	}
}
