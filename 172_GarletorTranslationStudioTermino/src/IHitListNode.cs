/*
 * Gives a hit list node its display text and its node kind.
 */
namespace Garletor.TranslationStudio.Terminology
{
    public interface IHitListNode
    {
        string Text { get; }
        HitListNodeType Type { get; }
    }
}
