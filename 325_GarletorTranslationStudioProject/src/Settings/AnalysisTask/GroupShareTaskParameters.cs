/*
 * Works out from a project or template configuration whether the GroupShare translate-and-analyze
 * settings are supported and whether the configuration is a GroupShare project or template. Both
 * flags are computed in the constructor; only GroupShareProjectOrTemplate can be recomputed later
 * through UpdateGroupShareProjectOrTemplate.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.AnalysisTask;

internal class GroupShareTaskParameters
{
	private readonly IProjectConfiguration _projectConfiguration;

	public bool TranslateAndAnalyzeTaskSettingsPage { get; }
		
	public bool TranslateAndAnalyzeTaskSupported { get; }

	public bool GroupShareProjectOrTemplate { get; private set; }

	public GroupShareTaskParameters(IProjectConfiguration projectConfiguration, bool translateAndAnalyzeTaskSettingsPage)
	{
		_projectConfiguration = projectConfiguration;
		TranslateAndAnalyzeTaskSettingsPage = translateAndAnalyzeTaskSettingsPage;
		// Must follow the assignment above, because IsTranslateAndAnalyzeTaskSupported reads
		// TranslateAndAnalyzeTaskSettingsPage.
		TranslateAndAnalyzeTaskSupported = IsTranslateAndAnalyzeTaskSupported();
		GroupShareProjectOrTemplate = IsGroupShareProjectOrTemplate();
	}
		
	private bool IsTranslateAndAnalyzeTaskSupported()
	{
		if (_projectConfiguration == null || !TranslateAndAnalyzeTaskSettingsPage)
		{
			return false;
		}

		// Only a project can run the support operation; templates and other configurations get
		// false.
		if (_projectConfiguration is IProject project)
		{
			var result = project.ExecuteOperation("IsGroupshareTranslateAndAnalyzeTaskSettingsSupportedOperation", null);
			return result.IsSuccesful;
		}

		return false;
	}

	private bool IsGroupShareProjectOrTemplate()
	{
		// A project counts once it is published, or while its publish operation names a server
		// URI.
		if (_projectConfiguration is IProject project
		    && (project.IsPublished || project.PublishProjectOperation?.ServerUri != null))
		{
			return true;
		}

		return _projectConfiguration is IProjectTemplate projectTemplate && projectTemplate.IsGSTemplate();
	}

	public void UpdateGroupShareProjectOrTemplate()
	{
		GroupShareProjectOrTemplate = IsGroupShareProjectOrTemplate();
	}
}
