namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// The passes of SearchFinished: the hit list takes the hits on the first, the editor view turns to the hit list on
    /// the second.
    /// </summary>
    internal static class SearchFinishedEvents
    {
        public const int End = 1;
        public const int Start = 2;
    }
}
