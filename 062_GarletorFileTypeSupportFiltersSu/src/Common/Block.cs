/*
 * Holds one block read by SubtitleBlockReader: its text lines and the line index where it starts.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common
{
    internal class Block
    {
        public int StartLineNumber { get; set; }
        public List<string> Lines { get; set; }

        public Block()
        {
            Lines = new List<string>();
        }
    }
}
