/*
 * COM-visible bridge the welcome page calls to start projects, choose and open documents, and get
 * file icons. Chosen files collect in the project wizard presenter's Files collection, which the
 * wizard shares. OpenDocument runs the generic open action when nothing is chosen. Otherwise it
 * opens each chosen file in the editor view and then clears the collection. The remaining entry
 * points hand off to the wizard presenter or to named actions, and two of them depend on license
 * checks.
 */
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
	[ComVisible(true)]
	public class WelcomeProxy : IWelcomeProxy, IFileIconProvider
	{
		private readonly IProjectWizardPresenter _projectWizardPresenter;
		private readonly IMessageService _messageService;
		private readonly IActionService _actionService;
		private readonly ITranslatableDocumentFromPathOpener _documentFromPathOpener;
		private readonly IDefaultFilterManagerProvider _filterManagerProvider;
		private readonly IFileDialogOpener _fileDialogOpener;
		private readonly IStudioWindow _studioWindow;
		private readonly IViewSwitcher _viewSwitcher;

		public WelcomeProxy(IProjectWizardPresenter projectWizardPresenter,
		                    IMessageService messageService,
		                    IActionService actionService,
		                    ITranslatableDocumentFromPathOpener documentFromPathOpener,
		                    IDefaultFilterManagerProvider filterManagerProvider,
		                    IFileDialogOpener fileDialogOpener,
		                    IStudioWindow studioWindow,
		                    IViewSwitcher viewSwitcher)
		{
			_projectWizardPresenter = projectWizardPresenter;
			_messageService = messageService;
			_actionService = actionService;
			_documentFromPathOpener = documentFromPathOpener;
			_filterManagerProvider = filterManagerProvider;
			_fileDialogOpener = fileDialogOpener;
			_studioWindow = studioWindow;
			_viewSwitcher = viewSwitcher;
		}

		public IChosenFileCollection Files
		{
			get { return _projectWizardPresenter.Files; }
		}

		public void AddExistingFile(string fullPath, string codepageName)
		{
			// A null or empty codepage name adds the file with no explicit codepage.
			_projectWizardPresenter.Files.Add(new ExistingFile(fullPath, string.IsNullOrEmpty(codepageName) ? null : new Garletor.Core.Globalization.Codepage(codepageName)));
		}

		public string[] SelectFiles(out Garletor.Core.Globalization.Codepage codepage)
		{
			// The codepage picked in the dialog is returned through the out parameter next to the
			// chosen paths.
			var strings = _fileDialogOpener.OpenProjectFilesWithEncodingModern(
				_studioWindow.NativeWindow,
				_filterManagerProvider.DefaultFilterManager,
				StringResources.OpenDocument_Title,
				true,
				out codepage);

			return strings.ToArray();
		}

		public void NewProject()
		{
			_projectWizardPresenter.NewProject();
		}

		public void CreateNewProjectBasedOnContext()
		{
			_projectWizardPresenter.CreateNewProjectBasedOnContext();
		}

		public void CreateNewLanguageCloudProject()
		{
			_projectWizardPresenter.CreateNewLanguageCloudProject();
		}

		public void OpenDocument()
		{
			// The license check comes first. When it fails, an error is shown and the chosen files
			// are left in place.
			if (!LicenseUtils.AllowOpenDocument)
			{
				_messageService.ShowError(StringResources.Licensing_CannotOpenDocument);
				return;
			}

			if (!Files.Any())
			{
				_actionService.ExecuteAction("OpenDocumentAction");
			}
			else
			{
				OpenSelectedDocuments();
				// The list is cleared after opening, so the next call with nothing chosen runs the
				// open action again.
				Files.Clear();
			}
		}

		public void OpenGroupShareProject()
		{
			// Does nothing when the license does not allow remote projects.
			if (LicenseUtils.AllowOpenRemoteProject)
			{
				_actionService.ExecuteAction("ProjectServer.OpenServerProjectAction");
			}
		}

		public void OpenPackage()
		{
			_actionService.ExecuteAction("OpenPackageAction");
		}

		private void OpenSelectedDocuments()
		{
			_viewSwitcher.SwitchToEditorView();
			foreach (var file in Files)
			{
				// Only an ExistingFile with HasCodege set is opened with its codepage. Every other
				// file uses the opener's default.
				var document = file is ExistingFile existingFile && existingFile.HasCodege ? _documentFromPathOpener.Open(file.FullPath, existingFile.Codepage) : _documentFromPathOpener.Open(file.FullPath);

				// A temporary file is deleted when opening it returned no document. Temporary
				// files that did open are kept.
				if (document is null && file is TemporaryFile tempFile)
				{
					File.Delete(tempFile.FullPath);
				}
			}
		}

		public ImageSource GetIconFromFileName(string fileName)
		{
			var fileExtension = Path.GetExtension(fileName);

			// Builds a random name in the temp folder with the requested extension. For example,
			// "report.docx" becomes a random name ending in ".docx", because ChangeExtension
			// replaces the random extension.
			var fullName = Path.ChangeExtension(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), fileExtension);
			try
			{
				// An empty file is created because ExtractAssociatedIcon needs a real file. It
				// then returns the icon associated with that extension.
				using (File.Create(fullName)) { }
				var icon = System.Drawing.Icon.ExtractAssociatedIcon(fullName);
				return Imaging.CreateBitmapSourceFromHIcon(icon.Handle,
					Int32Rect.Empty,
					BitmapSizeOptions.FromEmptyOptions());
			}
			finally
			{
				// Runs whether or not the extraction succeeded, so the empty file is removed
				// either way.
				File.Delete(fullName);
			}
		}
	}
}
