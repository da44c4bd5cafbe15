/*
 * Copies two leaf settings of a TextFlow onto the flow in progress: FlowDir becomes its flow
 * direction string, and TFPostScript becomes a boolean.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextFlows
{
    /// <summary>
    /// Process details for a TextFlow in Mif entity, like flow direction or flow is for postscript
    /// </summary>
    internal class TextFlowDetailsProcessorRoute : FilterRoute<MifEntity>
    {
        private readonly TextFlowCreationContext _textFlowContext;

        private readonly string[] _acceptedEntities =
        {
            "FlowDir",
            "TFPostScript"
        };

        public TextFlowDetailsProcessorRoute(TextFlowCreationContext textFlowContext)
        {
            _textFlowContext = textFlowContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The name must be in the list and the type must be LeafTag, so collections with these
            // names are ignored.
            return _acceptedEntities.Contains(message.Name) && message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            // Writes into TextFlowInProgress, so PrepareTextFlow must already have run for the
            // enclosing flow.
            switch (message.Name)
            {
                case "FlowDir":
                    // Stored as the raw value text, without conversion.
                    _textFlowContext.TextFlowInProgress.FlowDirection = message.Value;
                    break;
                case "TFPostScript":
                    // The comparison is case-sensitive: only exactly Yes gives true, while No, yes
                    // or any other text gives false.
                    _textFlowContext.TextFlowInProgress.IsPostScript = message.Value == "Yes";
                    break;
            }
        }
    }
}
