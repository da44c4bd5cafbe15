/*
 * Base contract for every command bar item: an id, enabled and visible state, a settable parent
 * bar, Create, which takes a native item collection and an index, and Dispose.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ICommandBarItem : IRibbonCustomizationItem
    {
        string Id { get; }

        bool Enabled { get; set; }

        bool Visible { get; set; }

        ICommandBar Parent { get; set; }

        void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index);

        void Dispose();
    }
}
