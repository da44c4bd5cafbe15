/*
 * Starts a new text flow in the object model. On a TextFlow start tag it has the shared
 * TextFlowCreationContext create a fresh TextFlow and appends that flow to the model's TextFlows
 * list, so the flow in progress and the listed flow are the same object.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextFlows
{
    /// <summary>
    /// Handle the start and end of the text flow in Mif
    /// </summary>
    internal class TextFlowRoute : FilterRoute<MifEntity>
    {
        private readonly TextFlowCreationContext _textFlowContext;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public TextFlowRoute(TextFlowCreationContext textFlowContext,
            MifObjectModelContext mifObjectModelContext)
        {
            _textFlowContext = textFlowContext;
            _mifObjectModelContext = mifObjectModelContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // End tags are not accepted, so this route does nothing when a flow closes.
            return message.Name == "TextFlow" &&
                   message.Type == EntityType.CollectionStartTag;
        }

        protected override void Handle(MifEntity message)
        {
            // Repeats the type check from CanHandle, so the branch is taken for every message this
            // route handles.
            if (message.Type == EntityType.CollectionStartTag)
            {
                _textFlowContext.PrepareTextFlow();
                // Added before its details and paragraphs arrive; later writes to
                // TextFlowInProgress show in the listed flow because it is the same object.
                _mifObjectModelContext.TextFlows.Add(_textFlowContext.TextFlowInProgress);
            }
        }
    }
}
