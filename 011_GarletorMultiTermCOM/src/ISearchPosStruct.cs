namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface of where a search's next or previous page starts.
    /// </summary>
    [ComVisible(true)]
    public interface ISearchPosStruct
    {
        string Term { get; set; }

        int EntryId { get; set; }
    }
}
