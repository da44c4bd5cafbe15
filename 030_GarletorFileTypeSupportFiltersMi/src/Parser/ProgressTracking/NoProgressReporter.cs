namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking
{
    /// <summary>
    /// The reporter for passes whose progress nobody follows (the writers re-read the original
    /// parts): it drops what it is told.
    /// </summary>
    internal class NoProgressReporter : IProgressReporter
    {
        public void MarkProgress(byte percent)
        {
            // Nobody listens to this pass's progress.
        }
    }
}
