namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// Specifies which value you want to modify in an external termbase.
    /// </summary>
    public enum VolatileObject
    {
        /// <summary>
        /// The termbase's name.
        /// </summary>
        TermbaseName,

        /// <summary>
        /// The termbase's description.
        /// </summary>
        TermbaseDescription,

        /// <summary>
        /// The definition used for this termbase.
        /// </summary>
        TermbaseDefinition,

        /// <summary>
        /// The termbase's icon.
        /// </summary>
        TermbaseIcon,

        /// <summary>
        /// The termbase's PDF file.
        /// </summary>
        TermbasePdf,

        /// <summary>
        /// The termbase's splash screen image.
        /// </summary>
        TermbaseSplash,

        /// <summary>
        /// The termbase's copyright information.
        /// </summary>
        TermbaseCopyright
    }
}
