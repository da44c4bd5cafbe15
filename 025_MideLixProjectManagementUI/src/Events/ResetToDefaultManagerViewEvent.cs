namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The manager view goes back to its default docking layout, its open project tabs kept.
    /// </summary>
    public class ResetToDefaultManagerViewEvent
    {
        public ResetToDefaultManagerViewEvent(string defaultLayout)
        {
            DefaultLayout = defaultLayout;
        }

        public string DefaultLayout { get; }
    }
}
