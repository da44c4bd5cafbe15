namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface of a term a multi-termbase search found.
    /// </summary>
    [ComVisible(true)]
    public interface IHitTerm
    {
        string TermbaseName { get; set; }

        string Index { get; set; }

        string IndexLocale { get; set; }

        string Term { get; set; }

        int TermId { get; set; }

        int EntryId { get; set; }

        int Score { get; set; }
    }
}
