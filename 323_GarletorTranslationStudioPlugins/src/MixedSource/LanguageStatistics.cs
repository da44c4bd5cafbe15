/*
 * Adds a getter-only property that exposes the partial class's models table as a Hashtable.
 */
using System.Collections;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
    internal partial class LanguageStatistics
    {
        public Hashtable Models => models;
    }
}
