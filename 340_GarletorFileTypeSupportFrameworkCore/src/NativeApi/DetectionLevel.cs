namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// How sure a sniffer is of what it detected.
    /// </summary>
    public enum DetectionLevel
    {
        Unknown,
        None,
        NoneDetected,
        Defaulted,
        Guess,
        Guessed,
        Heuristic,
        FirstLanguageDetected,
        CharacterCoding,
        Likely,
        Explicit,
        Certain
    }
}
