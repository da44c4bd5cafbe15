/*
 * Carries a context-stack action and, optionally, the context info it applies to, as an IMessage;
 * the context info stays null when the caller does not pass one.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages
{
    internal class ContextInfoUpdateDetails : IMessage
    {
        public ContextInfoUpdateDetails(ContextStackAction action, IContextInfo contextInfo = null)
        {
            Action = action;
            ContextInfo = contextInfo;
        }

        public ContextStackAction Action { get; set; }

        public IContextInfo ContextInfo { get; set; }
    }
}
