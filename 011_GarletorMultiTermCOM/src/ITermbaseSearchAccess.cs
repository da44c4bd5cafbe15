namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface of the search access a termbase is searched through, as COM clients hand it on.
    /// </summary>
    [ComVisible(true)]
    public interface ITermbaseSearchAccess
    {
        Garletor.MultiTerm.Core.Common.Search.ITermbaseSearchAccess CoreSearchAccess { get; set; }
    }
}
