/*
 * Copies each MIF entity that no other route has marked handled to the output unchanged, by
 * writing its full tag text. Entities flagged IsHandled are left out, and that flag is how the
 * writer routes replace source markup with translated content.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class CopySourceToTargetRoute : FilterRoute<MifEntity>
    {
        private readonly TextWriter _textWriter;

        public CopySourceToTargetRoute(TextWriter textWriter)
        {
            _textWriter = textWriter;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return !message.IsHandled;
        }

        protected override void Handle(MifEntity message)
        {
            _textWriter.Write(message.FullTag);
        }
    }
}
