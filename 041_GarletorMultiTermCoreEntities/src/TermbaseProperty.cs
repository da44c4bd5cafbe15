namespace Garletor.MultiTerm.Core.Entities {
    /// <summary>
    /// Termbase properties, all with negative values.
    /// </summary>
    public enum TermbaseProperty {
        CopyrightIco = -1,
        CopyrightSplash = -2,
        CopyrightPdf = -3,
        CopyrightText = -4,
        FriendlyName = -5,
        Description = -6
    }
}
