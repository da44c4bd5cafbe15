/*
 * Describes an application menu by id and name, with insert-before and insert-after strings, and
 * fills the IMenu it is given.
 */
namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    public interface IApplicationMenu
    {
        string Id { get; }
        string Name { get; }
        string InsertBefore { get; }
        string InsertAfter { get; }
        void FillMenu(IMenu menu);
    }
}
