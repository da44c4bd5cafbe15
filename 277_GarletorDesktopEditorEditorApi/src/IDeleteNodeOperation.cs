/*
 * An edit operation that holds a node, a parent container and an index within that parent, all of
 * them settable.
 */
namespace Garletor.DesktopEditor.EditorApi
{
    public interface IDeleteNodeOperation: IAbstractEditOperation
    {
        INode Node
        {
            get;
            set;
        }

        IAbstractContainerNode Parent
        {
            get;
            set;
        }

        int IndexInParent
        {
            get;
            set;
        }

    }
}
