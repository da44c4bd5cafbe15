namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The manager view saves its state: its docking layout goes to the user's settings.
    /// </summary>
    public class SaveManagerViewStateEvent
    {
    }
}
