namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	/// <summary>
	/// Starts the different project creation flows from the wizard.
	/// </summary>
	public interface IProjectWizardPresenter
    {
        /// <summary>
        /// Chosen/Added files in the project wizard
        /// </summary>
        IChosenFileCollection Files { get; }

        /// <summary>
        /// Chooses the kind of project to create from the current context, not from an explicit
        /// choice.
        /// </summary>
        void CreateNewProjectBasedOnContext();

        void NewProject();

        void CreateNewLanguageCloudProject();
    }
}
