/*
 * Termbase search window state: a fuzzy search toggle and the current hit list.
 */
using Garletor.MultiTerm.Client.Terminology.UI;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ITermbaseSearchWindow
    {
        bool FuzzySearch { get;  set; }
        HitList HitList { get; }
    }
}
