/*
 * Carries a list of UnsupportedTagData records that the constructor creates empty and Clear
 * empties in place.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Ttml
{
    public class ParagraphTagContext
    {
        public List<UnsupportedTagData> ListOfTagsInSource { get; set; }

        public ParagraphTagContext()
        {
            ListOfTagsInSource = new List<UnsupportedTagData>();
        }

        public void Clear()
        {
            ListOfTagsInSource.Clear();
        }
    }
}
