/*
 * Kinds of workflow task assignee, with members spelled in lower camel case.
 */
namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model
{
	public enum WorkflowAssigneeType
	{
		group,
		vendorOrderTemplate,
		accountUser,
		projectCreator
	}
}
