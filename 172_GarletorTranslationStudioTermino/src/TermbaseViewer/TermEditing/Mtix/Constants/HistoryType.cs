namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Constants
{
    /// <summary>
    /// History type constants.
    /// </summary>
    public enum HistoryType
    {
        /// <summary>
        /// These numbers are fixed; keep them if the values are stored or compared as integers.
        /// </summary>
        ORIGINATION = 0,
        MODIFICATION = 1
    };
}
