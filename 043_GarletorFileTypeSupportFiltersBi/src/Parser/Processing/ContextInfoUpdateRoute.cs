/*
 * A route that applies push and pop requests for context and structure information to the shared
 * ContextInfoManager, accepting every ContextInfoUpdateDetails message it receives.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing
{
    internal class ContextInfoUpdateRoute : FilterRoute<ContextInfoUpdateDetails>
    {
        private readonly ContextInfoManager _contextInfoManager;

        public ContextInfoUpdateRoute(ContextInfoManager contextInfoManager)
        {
            _contextInfoManager = contextInfoManager;
        }

        protected override bool CanHandle(ContextInfoUpdateDetails message)
        {
            // No filtering: every message of this type reaches Handle.
            return true;
        }

        protected override void Handle(ContextInfoUpdateDetails message)
        {

            // Any action other than Pop or Push matches no case and is ignored. Pop does not read
            // message.ContextInfo.
            switch (message.Action)
            {
                case ContextStackAction.Pop:
                    _contextInfoManager.PopContextAndStructureInfo();
                    break;
                case ContextStackAction.Push:
                    _contextInfoManager.PushContextAndStructureInfo(message.ContextInfo);
                    break;
            }
        }
    }
}
