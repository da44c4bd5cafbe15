namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// The passes of the term service's edit and activation events: listeners act on the first pass, work that needs
    /// every listener done runs on the second, and a cancelled request comes as a pass no listener acts on.
    /// </summary>
    internal static class ActionProgress
    {
        public const int Cancel = 0;
        public const int Begin = 1;
        public const int Done = 1;
        public const int PostProcessing = 2;
    }
}
