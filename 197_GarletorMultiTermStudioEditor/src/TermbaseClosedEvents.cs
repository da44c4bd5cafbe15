namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// The passes of TermbaseClosed: views let go of the termbase on the first, and refresh on the second.
    /// </summary>
    internal static class TermbaseClosedEvents
    {
        public const int ClosingStart = 1;
        public const int ClosingEnd = 2;
    }
}
