namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// A span in a search result's text: where a searched term starts and how long it is.
    /// </summary>
    public class MarkupPosition : IMarkupPosition
    {
        public int Start { get; set; }

        public int Length { get; set; }
    }
}
