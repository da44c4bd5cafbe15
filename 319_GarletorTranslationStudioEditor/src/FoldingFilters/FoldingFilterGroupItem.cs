/*
 * Holds a gallery group's id, its display name and the ids of the actions placed in it.
 * FoldingFilterPopupGallery fills Items while it builds the gallery.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.FoldingFilters
{
    internal class FoldingFilterGroupItem
    {
        public string Id { get; }
        public string Name { get; }
        public List<string> Items { get; set; } = new List<string>();

        public FoldingFilterGroupItem(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
