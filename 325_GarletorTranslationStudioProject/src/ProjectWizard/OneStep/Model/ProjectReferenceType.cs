/*
 * Tells whether a one-step project wizard reference points to a project or a template.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model
{
	public enum ProjectReferenceType
	{
		Project,
		Template
	}
}
