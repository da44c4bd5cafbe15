using Garletor.FileTypeSupport.Framework.Core.Utilities;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking
{
    /// <summary>
    /// Allows to report progress about a backgroiund operation.
    /// </summary>
    internal interface IProgressReporter
    {
        /// <summary>
        /// Pokes the listeners to update the progress in the UI etc.
        /// </summary>
        /// <param name="percent">The progress in percent.</param>
        void MarkProgress(byte percent);
    }
}
