/*
 * Holds an id, display text and an array of item strings. All three are set once by the
 * constructor and are read-only outside the class.
 */
namespace Garletor.Desktop.Platform.WinForms
{
    internal class GroupData
    {
        public GroupData(string id, string text, string[] items)
        {
            Id = id;
            Text = text;
            Items = items;
        }

        public string Id { get; private set; }
        public string Text { get; private set; }
        public string[] Items { get; private set; }
    }
}
