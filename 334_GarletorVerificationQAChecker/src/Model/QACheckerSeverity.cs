namespace Garletor.Verification.QAChecker.Model
{
    /// <summary>
    /// The level a QA check reports its findings at. The settings keep it as an int, in the order the severity lists
    /// show it (error, warning, note): the value is the index of the list's item.
    /// </summary>
    public enum QACheckerSeverity
    {
        Error = 0,
        Warning = 1,
        Information = 2,
        /// <summary>
        /// Not one of the lists' items: the cloud's settings give it to checks they don't report.
        /// </summary>
        Ignore = 3
    }
}
