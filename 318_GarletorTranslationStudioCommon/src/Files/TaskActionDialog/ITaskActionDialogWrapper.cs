using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Garletor.TranslationStudio.Common.Files.TaskActionDialog
{
	/// <summary>
	/// Interface for task action dialog wrappers.
	/// </summary>
	public interface ITaskActionDialogWrapper
	{
	    /// <summary>
	    /// Shows the task action dialog.
	    /// </summary>
	    /// <param name="filename">The filename.</param>
	    /// <param name="isPreviewEnabled">If true it would show the 'Preview' option.</param>
	    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        void ShowDialog(string filename, bool isPreviewEnabled);
		
        /// <summary>
        /// Gets the selected action.
        /// </summary>
		TaskAction SelectedAction { get; }
	}
}
