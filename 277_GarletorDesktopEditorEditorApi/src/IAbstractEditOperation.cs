/*
 * Base contract for edit operations, which are dispatched to an IEditOperationVisitor through
 * AcceptVisitor.
 */
namespace Garletor.DesktopEditor.EditorApi
{
    public interface IAbstractEditOperation
    {
        void AcceptVisitor(IEditOperationVisitor visitor);
    }
}
