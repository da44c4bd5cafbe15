/*
 * Sends project-creation requests from the start page to the injected splash project actions. Each
 * request picks an action by its SplashProjectID and hands it the shared chosen-file collection.
 * The collection is cleared after every request, so files chosen for one request do not carry into
 * the next.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    public class ProjectWizardPresenter : IProjectWizardPresenter
    {
        private readonly IEnumerable<ISplashProjectAction> _actions;

        public IChosenFileCollection Files { get; }

        public ProjectWizardPresenter(IChosenFileCollection fileCollection, IEnumerable<ISplashProjectAction> actions)
        {
            Files = fileCollection;
            _actions = actions;
        }

        public void NewProject()
        {
            ExecuteAction(SplashProjectID.Local);
        }

        /// <summary>
        /// Tries the Cloud action first and falls back to the Local action when Cloud cannot
        /// execute. On both paths the file collection ends up cleared.
        /// </summary>
        public void CreateNewProjectBasedOnContext()
        {
            SplashProjectID firstPriorityId = SplashProjectID.Cloud;

            ISplashProjectAction chosenFilesAction = _actions.First(a => a.Id == firstPriorityId);
            if (chosenFilesAction != null && chosenFilesAction.CanExecute(firstPriorityId))
            {
                chosenFilesAction.Execute(Files);
                Files.Clear();
            }
            else
            {
                ExecuteAction(SplashProjectID.Local);
            }
        }

        public void CreateNewLanguageCloudProject()
        {
            ExecuteAction(SplashProjectID.Cloud);
        }

        /// <summary>
        /// First throws if no injected action has the given id. Files are cleared even when
        /// CanExecute returns false, so a refused request still discards the chosen files.
        /// </summary>
        private void ExecuteAction(SplashProjectID id)
        {
            ISplashProjectAction action = _actions.First(a => a.Id == id);
            if (action != null && action.CanExecute(id))
            {
                action.Execute(Files);
            }
            Files.Clear();
        }
    }
}
