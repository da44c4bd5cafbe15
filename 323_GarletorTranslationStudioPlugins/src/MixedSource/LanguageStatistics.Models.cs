using System.Collections;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
    internal partial class LanguageStatistics
    {
        /// <summary>
        /// The stored language models; Models hands this table out as it is.
        /// </summary>
        private readonly Hashtable models = new Hashtable();
    }
}
