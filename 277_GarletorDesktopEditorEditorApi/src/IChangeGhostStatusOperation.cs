/*
 * An edit operation that carries a start/end node and a settable boolean StatusBefore.
 */
namespace Garletor.DesktopEditor.EditorApi
{
    public interface IChangeGhostStatusOperation: IAbstractEditOperation
    {
        IStartEndNode Node { get;set; }

        bool StatusBefore { get;set; }
    }
}
