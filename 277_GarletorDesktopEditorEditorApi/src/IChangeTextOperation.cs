/*
 * An edit operation that carries a text node and a settable TextBefore string.
 */
namespace Garletor.DesktopEditor.EditorApi
{
    public interface IChangeTextOperation: IAbstractEditOperation
    {
        ITextNode Node { get; set; }

        string TextBefore { get; set; }
    }
}
