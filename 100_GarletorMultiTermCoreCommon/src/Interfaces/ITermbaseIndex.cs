/*
 * Pairs an index's language name with its locale, both settable.
 */
namespace Garletor.MultiTerm.Core.Common.Interfaces
{
    public interface ITermbaseIndex
    {
        string Language { get; set; }
        string Locale { get; set; }
    }
}
