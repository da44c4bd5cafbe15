using System.IO;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The project templates window (WPF, so not shown under Mono) as the module registers its action.
	/// </summary>
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The module registers the manage project templates action, which the container makes with its services; a
		/// template the window imports from a project server is marked in its settings as a server template (what the
		/// window's edit asks before it signs in to the server), and stays one when the template file is read again.
		/// </summary>
		[Fact]
		public void TheTemplatesActionIsRegisteredAndAServerTemplateIsKnownByItsSettings()
		{
			var metaData = _container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().Single(m => m.Id == "ManageProjectTemplatesAction");
			Assert.Equal("ManageProjectTemplatesAction", _container.GetInstance(metaData.ActionType).GetType().Name);
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "Templates"));
			var template = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Server.sdltpl"), project);
			Assert.False(template.IsGSTemplate());

			var settings = template.Settings.GetSettingsGroup<ProjectTemplateSettings>();
			settings.IsServerTemplate.Value = true;
			settings.ServerUri.Value = "ps.http://localhost:1/";
			template.Save();

			Assert.True(template.IsGSTemplate());
			Assert.True(OtherProviderOf(provider).ProjectTemplates.Single(kept => kept.Guid == template.Guid).IsGSTemplate());
		}
	}
}
