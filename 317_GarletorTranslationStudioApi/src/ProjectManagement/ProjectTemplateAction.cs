/*
 * Says what to do with a project template.
 */
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	/// <summary>
	/// None is the default value, 0.
	/// </summary>
	public enum ProjectTemplateAction { None, UpdateProjectTemplate, CreateNewProjectTemplate }
}
