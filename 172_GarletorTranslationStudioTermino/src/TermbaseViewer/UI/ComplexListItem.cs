/*
 * Pairs a name, which ToString returns, with a hashtable of named features.
 */
using System.Collections;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI
{
    public class ComplexListItem
    {
        public string Name { get; set; }

        public Hashtable Features { get; } = new Hashtable();

        public override string ToString()
        {
            return Name;
        }
    }
}
