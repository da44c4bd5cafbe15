namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Event raised when selected report has changed.
    /// </summary>
    public class SelectedReportsChangedEvent
    {
        /// <summary>
        /// Count is the number of reports selected after the change; zero means none.
        /// </summary>
        public SelectedReportsChangedEvent(int count)
        {
            this.Count = count;
        }

        public int Count { get; }
    }
}
