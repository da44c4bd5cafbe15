/*
 * Declares a prefetch input that pairs a segment container node with a plain-text mapper for its
 * source.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface IPrefetchUnit
    {
        ISegmentContainerNode Segment { get;  }

        PlainTextMapper SourceTextMapper { get; }
    }
}
