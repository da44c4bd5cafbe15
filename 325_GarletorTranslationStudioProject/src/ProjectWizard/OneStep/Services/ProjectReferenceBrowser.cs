using System;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
	/// <summary>
	/// Lets the user pick a template or project file to base the new project on: an older file is checked (and
	/// upgraded where it can be) first; a template is imported into the projects provider, a project that isn't
	/// listed is added to it.
	/// </summary>
	public class ProjectReferenceBrowser
	{
		private readonly IWin32Window _owner;
		private readonly IProjectsProvider _projectsProvider;
		private readonly IMessageService _messageService;
		private readonly IProjectUpgrader _projectUpgrader;

		public ProjectReferenceBrowser(IWin32Window owner, IProjectsProvider projectsProvider, IMessageService messageService, IProjectUpgrader projectUpgrader)
		{
			_owner = owner;
			_projectsProvider = projectsProvider;
			_messageService = messageService;
			_projectUpgrader = projectUpgrader;
		}

		/// <summary>
		/// Shows the open dialog; the template or project picked, or null when the user cancels or the file can't be
		/// used.
		/// </summary>
		public IProjectConfiguration Browse()
		{
			using (var dialog = new OpenFileDialog { Filter = FileTypes.TemplateAndProjectFileFilter, CheckFileExists = true })
			{
				return dialog.ShowDialog(_owner) == DialogResult.OK ? Open(dialog.FileName) : null;
			}
		}

		/// <summary>
		/// The template or project in the file, taken into the projects provider.
		/// </summary>
		public IProjectConfiguration Open(string filePath)
		{
			try
			{
				if (string.Equals(Path.GetExtension(filePath), FileTypes.TemplateFileExtension, StringComparison.OrdinalIgnoreCase))
				{
					return _projectUpgrader.CheckProjectTemplateVersion(ref filePath) ? _projectsProvider.ImportProjectTemplate(filePath) : null;
				}

				var canOpen = _projectUpgrader.CheckProjectVersion(ref filePath, _projectsProvider);
				if (canOpen == null)
				{
					return _projectsProvider.GetProject(_projectUpgrader.ReadProjectGuid(filePath));
				}
				return canOpen.Value ? _projectsProvider.ImportProject(filePath) : null;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ProjectApiException)
			{
				_messageService.ShowError(e.Message);
				return null;
			}
		}
	}
}
