/*
 * Holds the parser state that the metadata mark consumers share: the id and text of the mark being
 * read, and a map from mark ids to their finished text.
 */
using System.Collections.Generic;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts
{
    internal class TranslationUnitMetadataContext
    {              
        public TranslationUnitMetadataContext()
        {
            TagIdsWithContents = new Dictionary<string, string>();
            CurrentContent = new StringBuilder();
            CurrentId = string.Empty;
        }
              
        public bool IsProcessingMetadata { get; set; }    
                
        public Dictionary<string,string> TagIdsWithContents { get; private set; }     
                   
        public string CurrentId { get; set; }
 
        public StringBuilder CurrentContent { get; set; }

        public bool IsProcessingMark { get; set; }
        
        public void ResetTagContents()
        {
            // Swaps in a new map, so a dictionary obtained earlier keeps its entries; the current
            // id and text are left untouched.
            TagIdsWithContents = new Dictionary<string, string>();
        }
        
        public void AddContentEntry()
        {
            // The first entry for an id wins. A later mark with the same id is dropped, but it
            // still resets the current id and text.
            if (!TagIdsWithContents.ContainsKey(CurrentId))
            {
                TagIdsWithContents.Add(CurrentId, CurrentContent.ToString());
            }

            ResetCurrentIdAndContent();
        }

        private void ResetCurrentIdAndContent()
        {
            CurrentId = string.Empty;
            CurrentContent.Clear();
        }
    }
}
