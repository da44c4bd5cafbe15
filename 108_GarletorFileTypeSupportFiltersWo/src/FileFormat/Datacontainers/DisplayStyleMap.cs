/*
 * Holds settings for one display style as settable properties with no logic: a file-format
 * attribute name, flags for hiding and for multiple or absent attributes, a combined-style
 * dictionary, and a tag attribute name and value.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers
{
    internal class DisplayStyleMap
    {
        public string FileFormatAttribName { get; set; }

        public bool IsFileFormatAttribValueHasTagAttribName { get; set; }

        public bool CanHide { get; set; }

        /// <summary>
        /// Does this DisplayStyle has more than one combination of attributes
        /// </summary>
        public bool HasMultiAttrib { get; set; }

        public string CombinedStyleName { get; set; }
        
        public bool NoAttribRequired { get; set; }
        
        /// <summary>
        /// Stays null unless a caller assigns it, since nothing here creates the dictionary.
        /// </summary>
        public IDictionary<string, string> CombinedStyle { get; set; }
        
        public string TagAttribName { get; set; }
        
        public string TagAttribValue { get; set; }
    }
}
