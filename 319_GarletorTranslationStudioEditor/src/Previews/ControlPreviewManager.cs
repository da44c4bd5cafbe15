/*
 * Shows generated previews inside the editor rather than in an external application. The base
 * manager, built with the control kind, offers only sets with control previews, and once the job
 * has generated the file it calls ShowPreview here. The file type builds a controller for the
 * set's control id. The controller is given the file, registered and refreshed. Its control is
 * then published through PreviewControl and PreviewControlChanged for the preview window to host.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Preview.UI.Services;

namespace Garletor.TranslationStudio.Editor.Previews
{
	/// <summary>
	/// The preview manager of the editor's preview window: it offers the preview sets with control previews and
	/// shows the file generated in the file type's preview control, which the window hosts.
	/// </summary>
	internal class ControlPreviewManager : PreviewManager, IControlPreviewManager
	{
		private Control _previewControl;

		public ControlPreviewManager(IJobService jobService, IEditorPreferences editorPreferences, IMessagesService messagesService, IApplicationDispatcher applicationDispatcher, IEventAggregator eventAggregator, IStudioWindow studioWindow, IPreviewRegistry previewRegistry)
			: base(jobService, editorPreferences, PreviewSetKind.Control, messagesService, applicationDispatcher, eventAggregator, studioWindow, previewRegistry)
		{
		}

		public event EventHandler PreviewControlChanged;

		public Control PreviewControl => _previewControl;

		protected override bool ShowPreview(ITranslatableDocument document, ManagedPreviewSet previewSet, GenerateType generateType, TempFileManager previewFile)
		{
			var previewType = PreviewTypeOf(previewSet.PreviewSet, generateType) as IControlPreviewType;
			// With no control preview type, the file type is still asked, with a null id.
			var controller = previewSet.FileTypeDefinition.BuildPreviewControl(previewType?.SingleFilePreviewControlId) as ISingleFilePreviewController;
			// A result that is not a single file controller, or that has no control, returns
			// false, and OnGenerated then deletes the file and reports an error.
			if (controller?.Control == null)
			{
				return false;
			}
			controller.PreviewFile = previewFile;
			PreviewRegistry.Register(document, generateType, controller, previewFile);
			controller.Refresh();
			// The control is stored before the event is raised, so handlers that read
			// PreviewControl get the new one.
			_previewControl = controller.Control;
			PreviewControlChanged?.Invoke(this, EventArgs.Empty);
			return true;
		}
	}
}
