using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's attributes part: for the one file selected, its file type definition and, for a translatable
	/// file, the kind of task file it is and the language file it comes from; nothing for no or several files.
	/// </summary>
	internal class FileAttributesViewPartControl : UserControl, IInternalUIControl
	{
		private readonly ListView _attributes;

		public FileAttributesViewPartControl()
		{
			_attributes = new ListView { Name = "FileAttributes", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
			_attributes.Columns.Add(string.Empty, 150);
			_attributes.Columns.Add(string.Empty, 400);
			Controls.Add(_attributes);
		}

		public ListView Attributes => _attributes;

		public void SetFiles(IProjectFile[] files)
		{
			_attributes.BeginUpdate();
			_attributes.Items.Clear();
			if (files != null && files.Length == 1)
			{
				var file = files[0];
				Add(StringResources.FileAttributes_FileTypeDefinition, file.FileTypeDefinitionId);
				if (file is ITranslatableFile translatable)
				{
					Add(StringResources.FileAttributes_TaskFileType, translatable.TaskFileType.ToString());
					if (translatable.SourceLanguageFile != null && !ReferenceEquals(translatable.SourceLanguageFile, translatable))
					{
						Add(StringResources.FileAttributes_SourceFile, translatable.SourceLanguageFile.Filename);
					}
				}
			}
			_attributes.EndUpdate();
		}

		private void Add(string attribute, string value)
		{
			var item = new ListViewItem(attribute);
			item.SubItems.Add(value ?? string.Empty);
			_attributes.Items.Add(item);
		}
	}
}
