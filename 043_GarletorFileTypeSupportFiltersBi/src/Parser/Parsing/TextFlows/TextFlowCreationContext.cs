/*
 * Holds the text flow currently being built; PrepareTextFlow replaces it with a new empty
 * TextFlow, which TextFlowRoute then registers.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextFlows
{
    /// <summary>
    /// Parsing context for mif text flows
    /// </summary>
    internal class TextFlowCreationContext
    {
        /// <summary>
        /// Null until PrepareTextFlow first runs, and it can only be set from inside this class.
        /// </summary>
        public TextFlow TextFlowInProgress { get; private set; }

        public void PrepareTextFlow()
        {
            TextFlowInProgress = new TextFlow();
        }
    }
}
