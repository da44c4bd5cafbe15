namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// Creates formatting groups and items.
    /// </summary>
    public interface IFormattingItemFactory
    {
        IFormattingGroup CreateFormatting();

        /// <summary>
        /// The item for a formatting name and its value as text; an unknown name gives an <see cref="UnknownFormatting"/>.
        /// </summary>
        IFormattingItem CreateFormattingItem(string name, string value);
    }
}
