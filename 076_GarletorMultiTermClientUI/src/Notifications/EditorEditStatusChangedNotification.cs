namespace Garletor.MultiTerm.Client.UI.Notifications
{
    /// <summary>
    /// Published when the entry editor's edit status changes (what the page's getEditorStatus script
    /// reports: which edit commands apply to the current selection).
    /// </summary>
    public class EditorEditStatusChangedNotification
    {
        public EditorEditStatusChangedNotification(string status)
        {
            Status = status;
        }

        public string Status { get; private set; }
    }
}
