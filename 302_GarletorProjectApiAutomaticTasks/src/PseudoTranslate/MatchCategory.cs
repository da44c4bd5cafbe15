namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    /// <summary>
    /// The category to represent the attributes of the characters.
    /// </summary>
    public enum MatchCategory
    {
        /// <summary>
        /// Unknown character
        /// </summary>
        Unkown,
        /// <summary>
        /// White space characters
        /// </summary>
        Space,
        /// <summary>
        /// numbers
        /// </summary>
        Number,
        /// <summary>
        /// punctuation
        /// </summary>
        Punctuation,
        /// <summary>
        /// The end of regular expression match
        /// </summary>
        End
    }
}
