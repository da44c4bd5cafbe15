namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface of one index (language) of a termbase.
    /// </summary>
    [ComVisible(true)]
    public interface ITermbaseIndex
    {
        string Language { get; set; }

        string Locale { get; set; }
    }
}
