/*
 * A Files-view action bound to Ctrl+A that is enabled from construction and, when run, only
 * publishes an event asking the file list to select all its files; the selecting is done by
 * whatever handles that event.
 */
namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	using System.Windows.Forms;
	using Garletor.Desktop.Platform.CommandBars;
	using Garletor.Desktop.Platform.Services;
	using Garletor.TranslationStudio.Api.ProjectManagement.Events;

	[Shortcut(Keys.Control | Keys.A)]
	internal class FileListSelectAllAction : AbstractAction
	{
		#region Private Members

		private readonly IEventAggregator _eventAggregator;

		#endregion

		#region Public Methods

		/// <summary>
		/// Inizialization
		/// </summary>
		public FileListSelectAllAction(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
			Enabled = true;
		}

		/// <summary>
		/// Execution
		/// </summary>
		public override void Execute()
		{
			_eventAggregator.Publish(new FileListSelectAllFilesEvent());
		}

		#endregion
	}
}
