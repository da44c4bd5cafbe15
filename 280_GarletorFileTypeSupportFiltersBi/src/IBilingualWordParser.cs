/*
 * Gives one object access to the settings, document properties, property and item factories and
 * styles manager that the entity interfaces receive when they convert paragraphs and sentences
 * into paragraph units and segments.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench
{
    public interface IBilingualWordParser
    {
        BilingualWordSettings Settings { get; }
        IDocumentProperties DocumentProperties { get; }
        IPropertiesFactory PropertiesFactory { get; }
        IDocumentItemFactory ItemFactory { get; }
        StylesManager StylesManager { get; }
        /// <summary>
        /// Returns the Word bookmark start that has the given bookmark id.
        /// </summary>
        BookmarkStart GetBookmark(string bookmarkId);
    }
}
