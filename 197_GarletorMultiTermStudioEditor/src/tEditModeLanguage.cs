namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// The passes of a new entry's editing: the target language's editing is started first, then the source's.
    /// </summary>
    internal static class tEditModeLanguage
    {
        public const int emTarget = 1;
        public const int emSource = 2;
    }
}
