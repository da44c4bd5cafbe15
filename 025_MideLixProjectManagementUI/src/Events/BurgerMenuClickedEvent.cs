using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// A project card's menu opened.
    /// </summary>
    public class BurgerMenuClickedEvent
    {
        public BurgerMenuClickedEvent(IProject project)
        {
            Project = project;
        }

        public IProject Project { get; }
    }
}
