/*
 * WPF window code-behind that creates the task action view model with a close command tied to this
 * window and sets it as the DataContext of the TaskActionDialog element.
 */
#region
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
#endregion

namespace Garletor.TranslationStudio.Common.Files.TaskActionDialog.View
{
    /// <summary>
    /// Interaction logic for the task action dialog
    /// </summary>
    public partial class TaskActionDialogView
    {

        #region Constructor

		public TaskActionDialogView()
		{
			InitializeComponent();

			WindowCloseCommand windowCloseCommand = new WindowCloseCommand(this);
			TaskActionDialog.DataContext = new ViewModel.TaskActionDialogViewModel(windowCloseCommand);	
		}

		/// <summary>
		/// Returns null if the DataContext has been replaced by another type.
		/// </summary>
		public ViewModel.TaskActionDialogViewModel ViewModel => TaskActionDialog.DataContext as ViewModel.TaskActionDialogViewModel;

		#endregion

	}

}
