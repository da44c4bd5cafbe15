/*
 * Hit list nodes expose display text and one of four node kinds.
 */
namespace Garletor.MultiTerm.Client.UI.HitList
{
    public enum HitListNodeType
    {
        Source,
        Target,
        Field,
        Termbase
    }

    public interface IHitListNode
    {
        string Text { get; }
        HitListNodeType Type { get; }
    }
}
