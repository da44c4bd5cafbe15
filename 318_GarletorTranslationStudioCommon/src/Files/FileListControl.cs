using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// Lists project files in the program's data list, a row each (the columns its view shows); a merged file's
	/// row opens onto the rows of the files merged into it.
	/// </summary>
	public class FileListControl : UserControl
	{
		public FileListControl()
		{
			List = new DataList { Dock = DockStyle.Fill };
			List.ChildRowDataProvider = new ChildFilesChildRowDataProvider(this);
			Controls.Add(List);
		}

		/// <summary>The data list that shows the files.</summary>
		public DataList List { get; }

		/// <summary>The files the list shows.</summary>
		public IEnumerable<IProjectFile> ProjectFiles
		{
			get => ((IList<FileListItem>)List.DataSource ?? new List<FileListItem>()).Select(item => item.ProjectFile);
			set => List.DataSource = value?.Select(CreateFileListItem).ToList();
		}

		/// <summary>The row's file.</summary>
		public IProjectFile GetProjectFile(DataListRow row)
		{
			return (row?.Item as FileListItem)?.ProjectFile;
		}

		protected virtual FileListItem CreateFileListItem(IProjectFile projectFile)
		{
			return new FileListItem(projectFile);
		}

		/// <summary>
		/// Gives a merged file's row the rows of the files merged into it.
		/// </summary>
		public class ChildFilesChildRowDataProvider : IDataListChildRowDataProvider
		{
			public ChildFilesChildRowDataProvider(FileListControl fileListControl)
			{
				FileListControl = fileListControl;
			}

			protected FileListControl FileListControl { get; }

			public bool ShouldCheckChildRowData(DataListRow row)
			{
				return GetChildFiles(row).Length > 0;
			}

			public object GetChildRowData(DataListRow row)
			{
				return GetChildFiles(row).Select(CreateChildFileListItem).ToList();
			}

			private static ITranslatableFile[] GetChildFiles(DataListRow row)
			{
				return ((row.Item as FileListItem)?.TranslatableFile as IMergedTranslatableFile)?.ChildFiles ?? new ITranslatableFile[0];
			}

			protected virtual FileListItem CreateChildFileListItem(ITranslatableFile childFile)
			{
				return new FileListItem(childFile);
			}
		}
	}
}
