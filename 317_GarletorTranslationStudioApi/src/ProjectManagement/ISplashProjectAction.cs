/*
 * An action offered on the splash screen, keyed by a SplashProjectID.
 */
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public interface ISplashProjectAction
    {
        SplashProjectID Id { get; }

        /// <summary>
        /// Tests a SplashProjectID passed in, which can differ from this action's own Id.
        /// </summary>
        bool CanExecute(SplashProjectID id);

        void Execute(IChosenFileCollection chosenFiles);
    }
}
