using System;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder
{
    /// <summary>
    /// Supplies a source text in successive strings and reports how much has been read.
    /// </summary>
    public interface IStringFeeder : IDisposable
    {
        void Initialize();
        string FeedString();
        bool EOF();
        /// <summary>
        /// For Progress Notification
        /// </summary>
        /// <returns>The progress for the processor in complete percentages(0 - 100)</returns>
        byte Progress();
    }

    /// <summary>
    /// Receives a progress value in the same 0 to 100 range that Progress returns.
    /// </summary>
    public delegate void OnProgressDelegate(byte progress);
}
