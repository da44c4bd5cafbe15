/*
 * One grid row: a project file with its type icon, the name and icon of the mapped review document
 * (empty when none), and the shared context menu.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer
{
	public class ProjectFileModel
	{
		public IProjectFile ProjectFile { get; set; }

		public ImageSource ProjectFileTypeIcon { get; set; }

		public string ReviewFileName { get; set; }

		public ImageSource ReviewFileIcon { get; set; }

		public ObservableCollection<MenuItem> ContextMenuItemsSource { get; set; }

		public string Id { get; set; }
	}
}
