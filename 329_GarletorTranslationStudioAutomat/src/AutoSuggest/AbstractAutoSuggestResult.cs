using System.Drawing;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest
{
    /// <summary>
    /// Base class for an auto suggestion result 
    /// </summary>
    public abstract class AbstractAutoSuggestResult
    {
        /// <summary>
        /// The priority for this result.
        /// </summary>
        public double Priority { get; set; }

        /// <summary>The icon associated with this Autosuggest result</summary>
        public Icon Icon { get; set; }

        /// <summary>The editing context for this Autosuggest result</summary>
        public AbstractEditingContext Context { get; private set; }

        /// <summary>
        /// Constructor for derived classes
        /// </summary>
        /// <param name="context">the Editing Context of this result</param>
        protected AbstractAutoSuggestResult(AbstractEditingContext context)
        {
            Context = context;
            // Every result starts at priority 30 unless the derived class sets another.
            Priority = 30d;
        }
    }
}
