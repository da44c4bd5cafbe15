namespace Garletor.MultiTerm.Core.Common.Utilities
{
    /// <summary>
    /// Which kind of source a termbase comes from.
    /// </summary>
    public enum TermbaseType
    {
        Local,
        Remote,
        // The same kinds under the names the editor and the catalogue use: a termbase file, and a server termbase.
        Common = Local,
        Server = Remote
    }
}
