using System;
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
	/// <summary>
	/// FilesView.xaml interaction logic
	/// </summary>
	public partial class FilesView
	{
		public FilesView()
		{
			InitializeComponent();
			// The Add Files button takes focus whenever a FocusAddFilesEvent is published.
			var eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
			eventAggregator.GetEvent<FocusAddFilesEvent>().Subscribe(FocusAddFilesButton);
		}

		/// <summary>
		/// Row details only show the child files of merged files; every other ProjectFile row has
		/// them collapsed.
		/// </summary>
		private void DataGrid_Files_OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
		{
			if (e.Row.Item is ProjectFile item && item.IsMergedFile != true)
				e.Row.DetailsVisibility = Visibility.Collapsed;
		}

		/// <summary>
		/// The folder picked in the tree is the one whose files the list shows (the folder selection command).
		/// </summary>
		private void TreeView_Folders_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			(DataContext as AddFilesViewModelBase)?.ProjectFolderSelectionCommand.Execute(e);
		}

		private void FocusAddFilesButton(FocusAddFilesEvent e)
		{
			if (e != null)
			{
				AddFilesButton.Focus();
			}
		}
	}
}
