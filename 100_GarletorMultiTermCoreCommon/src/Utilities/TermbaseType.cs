namespace Garletor.MultiTerm.Core.Common.Utilities
{
    /// <summary>
    /// Which kind of source a termbase comes from.
    /// </summary>
    public enum TermbaseType
    {
        Local,
        Remote
    }
}
